using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references for NoCurrencyWindow.
/// </summary>
public class NoCurrencyConnector : MonoBehaviour
{
    public Text infoText;
    public Button shopButton;
    public Button closeButton;
}
