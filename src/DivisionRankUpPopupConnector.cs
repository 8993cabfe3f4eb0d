using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references for DivisionRankUpPopup.
/// </summary>
public class DivisionRankUpPopupConnector : MonoBehaviour
{
    public Text positionText;
    public Text scoreText;
    public Text leagueName;
    public Image leagueIcon;
    public Button okButton;
}
