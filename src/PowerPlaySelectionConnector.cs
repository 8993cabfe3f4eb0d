using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references for PowerPlaySelectionWindow; togglePrefab is a Toggle with a Text below it.
/// </summary>
public class PowerPlaySelectionConnector : MonoBehaviour
{
    public Transform container;
    public GameObject togglePrefab;
    public Button playButton;
    public Button backButton;
    public int maxSelected = 3;
}
