using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One stat bar of the gear comparison: the stat's name and its value on each side.
/// </summary>
public class GearCompareBar : MonoBehaviour {
	public Text nameText;
	public Text leftValue;
	public Text rightValue;

	public void Fill(string stat, float left, float right) {
		nameText.text = L.Loc(stat);
		leftValue.text = left.ToString();
		rightValue.text = right.ToString();
	}
}
