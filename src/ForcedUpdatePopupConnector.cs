/*
 * Holds the text that ForcedUpdatePopup fills with the running application version.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForcedUpdatePopupConnector : MonoBehaviour
{
    public Text version;
}
