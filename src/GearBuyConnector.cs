/*
 * References GearBuyWindow fills: icon, name, stock and price texts, and its buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearBuyConnector : MonoBehaviour {
	public Image icon;
	public Text nameText;
	public Text cardsLeftText;
	public Text priceText;
	public Button buyButton;
	public Button closeButton;
}
