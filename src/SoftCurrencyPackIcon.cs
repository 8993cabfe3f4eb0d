/*
 * Shop icon for one soft currency pack. Init stores the pack, fills title, quantity, price and
 * sprite, and wires the button to open CurrencyBuyWindow for that pack.
 */
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;

public class SoftCurrencyPackIcon : ShopIcon {

    public Text titleText;
    public Text quantitytext;
    public Image icon;
    public Text price;
    public Button button;

    ScPacksModel scPack;

    public void Init(ScPacksModel scPack) {
        this.scPack = scPack;
        Fill();
        // Each Init call adds another click listener.
        button.onClick.AddListener(OnIconClick);
    }

    /// <summary>
    /// Empty: the shown values come only from Init.
    /// </summary>
    public override void Refresh() {
    }

    protected override void Fill() {
        titleText.text = L.Loc(scPack.name);
        quantitytext.text = scPack.quantity.ToString();
        price.text = scPack.price.ToString();
        icon.sprite = Resources.Load<Sprite>(scPack.icon);

        icon.SetNativeSize();
    }

    protected override void OnIconClick()
    {
        WindowManager.Get.Push<CurrencyBuyWindow>().Start(scPack.id, ECurrencyPack.SoftCurrency, string.Empty);
    }
}
