using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Confirms the purchase of one soft-currency pack for hard currency; the player's currencies change
/// only when the server sends the updated PlayerMessage.
/// </summary>
public class CurrencyBuyWindow : AWindow<CurrencyBuyConnector>
{
    private int packId;

    public CurrencyBuyWindow() : base("GUI/Shop/CurrencyBuyWindow", ESortLayer.POPUP)
    {
        isFullScreen = false;
    }

    /// <summary>
    /// info is an extra line under the pack; empty hides it.
    /// </summary>
    public void Start(int packId, ECurrencyPack currency, string info)
    {
        this.packId = packId;
        ScPacksModel pack = Singleton<Model>.Get.scPacks[packId];
        connector.titleText.text = L.Loc(pack.name);
        connector.quantityText.text = pack.quantity.ToString();
        connector.priceText.text = pack.price.ToString();
        Singleton<ShopManager>.Get.ColorInsufficentHCText(connector.priceText, pack.price);
        connector.icon.sprite = Resources.Load<Sprite>(pack.icon);
        connector.currencyIcon.sprite = GlobalManager.instance.spriteController.scIcon;
        connector.infoText.text = info;
        connector.infoText.gameObject.SetActive(!string.IsNullOrEmpty(info));
        connector.buyButton.onClick.AddListener(OnBuyButton);
        connector.closeButton.onClick.AddListener(() => Singleton<WindowManager>.Get.Pop<CurrencyBuyWindow>());
    }

    /// <summary>
    /// Without enough hard currency nothing is sent and the window stays open.
    /// </summary>
    private void OnBuyButton()
    {
        if (!Singleton<Player>.Get.HasEnoughHC(Singleton<Model>.Get.scPacks[packId].price))
        {
            SoundManager.instance.PlaySingle(SoundManager.instance.noHardCurrency);
            return;
        }
        BuySCPackMessage msg = new BuySCPackMessage();
        msg.ScPackId = packId;
        Singleton<ConnectionHandler>.Get.SendNotification(msg, true);
        SoundManager.instance.PlaySingle(SoundManager.instance.buyConfirmation);
        Singleton<WindowManager>.Get.Pop<CurrencyBuyWindow>();
    }

    public override void OnFinish()
    {
    }

    public override void OnFreeze()
    {
    }

    public override void OnUnfreeze()
    {
    }

    public override void Update()
    {
    }
}
