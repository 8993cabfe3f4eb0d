using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Upgrade state of one side of the gear comparison: level and cards; GearInfoWindow sets up the
/// upgrade of the chosen piece.
/// </summary>
public class UpgradeInfo : MonoBehaviour {
	public Text levelText;
	public Text cardsText;
	public Button upgradeButton;
	public Text upgradePriceText;

	/// <summary>
	/// No cards show for gear not owned (piece null) or at its last level.
	/// </summary>
	public void Fill(GearModel gear, GearPiece piece, int level) {
		levelText.text = L.Loc("gear_level", "level", level.ToString());
		cardsText.text = piece == null || level > gear.upgradeCards.Count ? string.Empty : piece.Quantity + "/" + gear.upgradeCards[level - 1];
	}
}
