using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player the currency is short and offers the shop.
/// </summary>
public class NoCurrencyWindow : AWindow<NoCurrencyConnector>
{
    public NoCurrencyWindow() : base("GUI/Shop/NoCurrencyWindow", ESortLayer.POPUP)
    {
        isFullScreen = false;
    }

    /// <summary>
    /// The text key names the pack, e.g. "no_currency_SoftCurrency".
    /// </summary>
    public void Start(ECurrencyPack pack)
    {
        connector.infoText.text = L.Loc("no_currency_" + pack);
        connector.closeButton.onClick.AddListener(() => Singleton<WindowManager>.Get.Pop<NoCurrencyWindow>());
        connector.shopButton.onClick.AddListener(OnShopButton);
    }

    /// <summary>
    /// Goes back to the main screen and opens its shop tab as the bottom bar's shop button does.
    /// </summary>
    private void OnShopButton()
    {
        Singleton<WindowManager>.Get.Pop<NoCurrencyWindow>();
        Singleton<WindowManager>.Get.PopUntil<MainScreenWindow>();
        BottomBarView.Get.OnClickShopButton();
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
