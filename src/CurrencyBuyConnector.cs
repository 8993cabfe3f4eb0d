/*
 * CurrencyBuyWindow.Start fills these from the chosen pack and wires both buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene references for CurrencyBuyWindow.
/// </summary>
public class CurrencyBuyConnector : MonoBehaviour
{
    public Text titleText;
    public Text quantityText;
    public Text priceText;
    /// <summary>
    /// Hidden when Start gets empty info.
    /// </summary>
    public Text infoText;
    public Image icon;
    public Image currencyIcon;
    public Button buyButton;
    public Button closeButton;
}
