/*
 * References for the promotion popup: league art, avatar, trophies text and continue button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromotionPopupConnector : MonoBehaviour
{
    public Image leagueImage;
    public Text leagueName;
    public Image avatar;
    public Text trophiesLabel;
    public Button continueButton;
}
