using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buys one card of a daily gear deal; the price grows with the cards sold (ShopManager).
/// </summary>
public class GearBuyWindow : AWindow<GearBuyConnector> {
	private GearModel gear;
	private int price;

	public GearBuyWindow() : base("GUI/Shop/GearBuyWindow", ESortLayer.POPUP) {
		isFullScreen = false;
	}

	public void Start(int gearId) {
		gear = Singleton<Model>.Get.gear[gearId];
		connector.icon.sprite = Resources.Load<Sprite>(gear.icon);
		connector.nameText.text = gear.name;
		connector.closeButton.onClick.AddListener(() => Singleton<WindowManager>.Get.Pop<GearBuyWindow>());
		connector.buyButton.onClick.AddListener(() => {
			Singleton<ShopManager>.Get.BuyDailyDeal(gear, price);
			RefreshBuyPanel();
		});
		RefreshBuyPanel();
	}

	/// <summary>
	/// Shows the stock and price of the deal; a sold-out deal (price 0) or one the player cannot
	/// afford cannot be bought. A gear no longer among the deals counts as sold out.
	/// </summary>
	public void RefreshBuyPanel() {
		bool onSale = Singleton<ShopManager>.Get.GetCardQuantityIndex(gear.id) >= 0;
		price = onSale ? Singleton<ShopManager>.Get.CalculatePrice(gear) : 0;
		connector.cardsLeftText.text = L.Loc("shop_cards_left", "cards", onSale ? Singleton<ShopManager>.Get.HowManyCardsLeftForGear(gear.id).ToString() : "0");
		connector.priceText.text = price.ToString();
		Singleton<ShopManager>.Get.ColorInsufficentSCText(connector.priceText, price);
		connector.buyButton.interactable = price > 0 && Singleton<Player>.Get.HasEnoughSC(price);
	}

	public override void OnFinish() {
	}

	public override void OnFreeze() {
	}

	public override void OnUnfreeze() {
	}

	public override void Update() {
	}
}
