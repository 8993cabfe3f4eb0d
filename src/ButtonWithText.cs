/*
 * Pairs a Button with its Text label, so one component holds both references.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonWithText : MonoBehaviour
{
    public Button button;
    public Text text;
}
