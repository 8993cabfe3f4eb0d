/*
 * Holds the accept button whose listener GDPRPopup.Start replaces to record consent.
 */
using UnityEngine;
using UnityEngine.UI;

public class GDPRPopupConnector : MonoBehaviour
{
    public Button acceptButton;
}
