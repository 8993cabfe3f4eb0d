/*
 * Keeps the shop state sent by the server in ShopResponse messages. Init applies the first message
 * and registers OnShopResponse for later ones. Each response replaces deals, chests and card
 * counts, then refreshes the buy window and the main screen panels if present. gearDeals and
 * howManyCardsLeft are parallel lists: a gear's position in gearDeals indexes its remaining count.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : Singleton<ShopManager> {
    public RepeatedField<int> gearDeals;
    public RepeatedField<int> howManyCardsLeft;
    public float secondsToDealsEnd;
    public float nextDealsTimestamp;

    public List<Chest> shopChests;
    public List<Chest> powerplayChests;

    public void Init(ShopResponse msg) {
        OnShopResponse(msg);
        ConnectionHandler.Get.RegisterResponseCallback<ShopResponse>(OnShopResponse, this);
    }

    void OnShopResponse(ShopResponse msg) {
        gearDeals = msg.Deals;
        shopChests = msg.ShopChests.ToList();
        powerplayChests = msg.PowerplayChests.ToList();
        howManyCardsLeft = msg.HowManyCardsLeft;
        // Stored as an absolute realtimeSinceStartup time so Update can count down without further
        // messages.
        nextDealsTimestamp = Time.realtimeSinceStartup + msg.SecondsToDealsEnd;

        var buyWindow = WindowManager.Get.GetWindow<GearBuyWindow>();
        if (buyWindow != null)
            buyWindow.RefreshBuyPanel();
        if (MainScreenWindow.Get != null) {
            MainScreenWindow.Get.ShopScreenView.RefreshCategoryPanels();
        }
    }

    public void Update() {
        // Clamped at 0 once the deals have ended.
        secondsToDealsEnd = Mathf.Max(nextDealsTimestamp - Time.realtimeSinceStartup, 0);
    }

    public int CalculatePrice(GearModel gearModel) {
        var pricesModel = Model.Get.GetRarityPricesModel(gearModel.rarity);
        int cardLimit = pricesModel.cardsLimit;
        // gearModel.id must be in gearDeals, since HowManyCardsLeftForGear indexes
        // howManyCardsLeft with the found position.
        int cardsSold = cardLimit - HowManyCardsLeftForGear(gearModel.id);

        // Returns 0 when no cards of this gear are left.
        if (cardsSold == cardLimit) return 0;

        // Price grows linearly with cards sold: startPrice 100, endPrice 50, limit 10 and 4 sold
        // give 100 + 4·50/10 = 120.
        float currentPrice = pricesModel.startPrice + cardsSold * (float) pricesModel.endPrice / pricesModel.cardsLimit;
        return Mathf.CeilToInt(currentPrice);
    }

    public void BuyDailyDeal(GearModel gearModel, int price) {
        var buyDailyDealMessage = new BuyDailyDealMessage();

        buyDailyDealMessage.BoughtGearId = gearModel.id;
        buyDailyDealMessage.Price = price;
        ConnectionHandler.Get.SendNotification(buyDailyDealMessage);
        int cardQuantityIndex = GetCardQuantityIndex(gearModel.id);
        // The local count drops at once, floored at 0, and the next ShopResponse overwrites it.
        howManyCardsLeft[cardQuantityIndex] = Mathf.Max(0, howManyCardsLeft[cardQuantityIndex] - 1);
        SoundManager.instance.PlaySingle(SoundManager.instance.buyConfirmation);
    }

    public int GetCardQuantityIndex(int gearId) {
        for (int i = 0; i < gearDeals.Count; i++) {
            if (gearDeals[i] == gearId) {
                return i;
            }
        }

        // -1 marks a gear that is not among the current deals.
        return -1;
    }

    public int HowManyCardsLeftForGear(int gearId) {
        int cardQuantityIndex = GetCardQuantityIndex(gearId);
        return howManyCardsLeft[cardQuantityIndex];
    }

    public void ColorInsufficentHCText(Text text, int cost) {
        if (!Player.Get.HasEnoughHC(cost)) {
            text.color = GlobalManager.instance.colorController.insufficentCurrencyColor;
        } else {
            text.color = new Color(1, 1, 1);
        }
    }
    
    public void ColorInsufficentSCText(Text text, int cost) {
        if (!Player.Get.HasEnoughSC(cost)) {
            text.color = GlobalManager.instance.colorController.insufficentCurrencyColor;
        } else {
            text.color = new Color(1, 1, 1);
        }
    }
}
