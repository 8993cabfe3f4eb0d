/*
 * Popup text that ConnectionLost.ShowPopup replaces whenever it is shown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConnectionLostConnector : MonoBehaviour
{
    public Text message;
}
