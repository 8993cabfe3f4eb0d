/*
 * DivisionPopup.Start fills these from the season result.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references for DivisionPopup.
/// </summary>
public class DivisionPopupConnector : MonoBehaviour
{
    public Text resultText;
    public Text positionText;
    public Text leagueName;
    public Image leagueIcon;
    /// <summary>
    /// Shown only when the season end carries a chest.
    /// </summary>
    public GameObject rewardPanel;
    public Button okButton;
}
