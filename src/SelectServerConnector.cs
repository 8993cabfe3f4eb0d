/*
 * Inspector references for the server selection screen's list, option prefab, reset button,
 * tutorial toggle and id field.
 */
using UnityEngine.UI;
using UnityEngine;

public class SelectServerConnector : MonoBehaviour
{
    public Transform content;
    public GameObject serverChoicePrefab;
    public Button resetPlayerPrefsButton;
    public Toggle ftueEnabled;
    public InputField playerIdInput;
}
