/*
 * Inspector reference to the tutorial popup's continue button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialGameRulesPopupConnector : MonoBehaviour
{
    public Button continueButton;
}
