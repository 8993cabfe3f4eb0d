using UnityEngine;
using UnityEngine.UI;

public class GearInfoConnector : MonoBehaviour {
	public Image icon;
	public Text nameText;
	public Text levelText;
	public Text cardsText;
	public Text statsText;
	public Button upgradeButton;
	public Text upgradePriceText;
	public Button equipButton;
	public Button closeButton;
}
