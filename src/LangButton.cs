/*
 * Holds the parts of one flag button in the language popup.
 */
using UnityEngine.UI;
using UnityEngine;


[Prefab("GUI/Settings/LangButton")]
public class LangButton : MonoBehaviour {
    public Image flag;
    public Image frame;
    public string lang;
    public Button button;
}
