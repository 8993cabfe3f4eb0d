using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Selects the gear preset with this index on the main screen's gear view when clicked.
/// </summary>
public class SelectPresetButton : MonoBehaviour {
	public int index;
	public GameObject selectedMark;

	void Awake() {
		GetComponent<Button>().onClick.AddListener(() => MainScreenWindow.Get.GearScreenView.SelectPreset(index));
	}

	public void SetSelected(bool selected) {
		selectedMark.SetActive(selected);
	}
}
