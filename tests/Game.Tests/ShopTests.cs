/*
 * Plays shop flows end to end inside a GameRun: opening the shop from the bottom bar, buying coin
 * packs, powerplay packs and daily deals. It then checks the messages the server receives, the
 * wallet and the buttons' state. Tests click UI through OnPointerClick, wait for server round
 * trips with WaitReceived and StepUntil, and push shop state with run.Server.Push.
 */
using System;
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ShopTests
{
    /// <summary>
    /// Clicks the bottom bar's shop button and returns every loaded T; callers index the array in
    /// the order it comes back.
    /// </summary>
    static T[] OpenShop<T>() where T : Object
    {
        Object.FindObjectOfType<BottomBarConnector>().shopButton.button.OnPointerClick(null);
        return Object.FindObjectsOfType<T>();
    }

    /// <summary>
    /// This is the price colour for an amount the wallet can't cover.
    /// </summary>
    static Color Short => GlobalManager.instance.colorController.insufficentCurrencyColor;

    [Fact]
    public void AScPackIsBoughtForHardCurrencyAndTheCurrenciesFollowTheServer()
    {
        using (var run = new GameRun())
        {
            var icons = OpenShop<SoftCurrencyPackIcon>();
            Assert.Equal(new[] { "Handful of coins", "Chest of coins" }, icons.Select(i => i.titleText.text));
            icons[1].button.OnPointerClick(null);
            Assert.Equal(Short, Object.FindObjectOfType<CurrencyBuyConnector>().priceText.color);
            // Buying the unaffordable chest plays the no-hard-currency sound; the later
            // Assert.Single shows it sent no message.
            Object.FindObjectOfType<CurrencyBuyConnector>().buyButton.OnPointerClick(null);
            Assert.Contains(SoundManager.instance.sources, s => s.isPlaying && s.clip == SoundManager.instance.noHardCurrency.clip);
            Object.FindObjectOfType<CurrencyBuyConnector>().closeButton.OnPointerClick(null);
            GameRun.Step();
            icons[0].button.OnPointerClick(null);
            var window = Object.FindObjectOfType<CurrencyBuyConnector>();
            // Handful of coins offers 500 coins for 10 hard currency, priced in white.
            Assert.Equal(("500", "10", Color.white), (window.quantityText.text, window.priceText.text, window.priceText.color));
            window.buyButton.OnPointerClick(null);
            Assert.IsType<MainScreenWindow>(GameRun.Current);
            Assert.Equal(1, run.WaitReceived<BuySCPackMessage>().ScPackId);
            Assert.Single(run.All<BuySCPackMessage>());
            // The test waits for the server's answer to raise soft currency to 1000, then expects
            // 10 hard currency left.
            GameRun.StepUntil(() => Singleton<Player>.Get.softCurrency == 1000);
            Assert.Equal(10, Singleton<Player>.Get.hardCurrency);
        }
    }

    [Fact]
    public void APowerplayPackBuysItsChestAndIsThenNoLongerOffered()
    {
        using (var run = new GameRun())
        {
            var icons = OpenShop<PowerplayShopIcon>();
            Assert.Equal(new[] { "Freeze", "Clairvoyant, Electric Eel" }, icons.Select(i => i.titleText.text));
            Assert.Equal("4", icons[1].quantityText.text);
            icons[0].button.OnPointerClick(null);
            Assert.Equal(101, run.WaitReceived<BuyShopChest>().Id);
            // Waits until the bought pack's button is disabled; powerplay 1 must then hold 5
            // charges, and the other pack stays on offer.
            GameRun.StepUntil(() => !icons[0].button.interactable);
            Assert.Equal(5, GlobalManager.instance.powerPlayManager.GetCharges(1));
            Assert.True(icons[1].button.interactable);
        }
    }

    [Fact]
    public void ADailyDealSellsACardAndAnOpenBuyWindowFollowsEveryShopPush()
    {
        using (var run = new GameRun())
        {
            var shop = Singleton<ShopManager>.Get;
            GameRun.Step(50);
            // After 50 steps the deal timer must read between 3500 and 3599 seconds.
            Assert.InRange(shop.secondsToDealsEnd, 3500, 3599);
            Singleton<WindowManager>.Get.Push<GearBuyWindow>().Start(1);
            var window = Object.FindObjectOfType<GearBuyConnector>();
            Assert.Equal(("6 cards left", "120"), (window.cardsLeftText.text, window.priceText.text));
            window.buyButton.OnPointerClick(null);
            // The bought card drops the count to 5 and raises the shown price to 125, while the
            // message carries the 120 paid.
            Assert.Equal(("5 cards left", "125"), (window.cardsLeftText.text, window.priceText.text));
            var sent = run.WaitReceived<BuyDailyDealMessage>();
            Assert.Equal((1, 120), (sent.BoughtGearId, sent.Price));
            GameRun.StepUntil(() => Singleton<Player>.Get.softCurrency == 380);
            // A pushed state with no cards left and 0.5 s of deal time must update the open
            // window; 30 more steps run the timer down to 0.
            run.Server.Push(new ShopResponse { Deals = { 1 }, HowManyCardsLeft = { 0 }, SecondsToDealsEnd = 0.5f });
            GameRun.StepUntil(() => window.priceText.text == "0");
            Assert.False(window.buyButton.interactable);
            GameRun.Step(30);
            Assert.Equal(0, shop.secondsToDealsEnd);
        }
    }

    [Fact]
    public void TheRoomListWithoutCoinsLeadsToTheShopAndPowerplayPacksHideWithTheFeature()
    {
        // Starts with 10 gold and the powerplays feature off; from the room list, play leads to
        // the no-currency popup and on to the shop.
        using (var run = new GameRun(false, setup: s => s.player.Gold = 10))
        {
            GlobalManager.instance.features.Powerplays = false;
            GameRun.StepUntil(() => GameRun.Current is MainScreenWindow);
            MainScreenWindow.Get.OnChangeScreenButton(ViewType.Room);
            Object.FindObjectOfType<RoomViewConnector>().playButton.OnPointerClick(null);
            Object.FindObjectOfType<NoCurrencyConnector>().shopButton.OnPointerClick(null);
            Assert.IsType<MainScreenWindow>(GameRun.Current);
            Assert.True(MainScreenWindow.Get.ShopScreenView.Visible);
            Assert.Empty(Object.FindObjectsOfType<PowerplayShopIcon>());
        }
    }

    [Fact]
    public void DealPricesRoundUpStockStopsAtZeroUnknownGearIsNotOnSaleAndColoursFollowTheWallet()
    {
        using (var run = new GameRun())
        {
            var shop = Singleton<ShopManager>.Get;
            var gear = Singleton<Model>.Get.gear;
            Assert.Equal(434, shop.CalculatePrice(gear[4]));
            shop.howManyCardsLeft[0] = 0;
            // A buy at zero stock leaves the count at zero rather than going below it.
            shop.BuyDailyDeal(gear[1], 0);
            Assert.Equal(0, shop.howManyCardsLeft[0]);
            // Gear 2 is not among the deals, so its price lookup throws and its window shows no
            // stock.
            Assert.ThrowsAny<ArgumentException>(() => shop.CalculatePrice(gear[2]));
            Singleton<WindowManager>.Get.Push<GearBuyWindow>().Start(2);
            var window = Object.FindObjectOfType<GearBuyConnector>();
            Assert.Equal(("0 cards left", false), (window.cardsLeftText.text, window.buyButton.interactable));
            var text = new GameObject().AddComponent<Text>();
            // Amounts above 500 get the short colour, and 500 itself stays white.
            shop.ColorInsufficentSCText(text, 501);
            Assert.Equal(Short, text.color);
            shop.ColorInsufficentSCText(text, 500);
            Assert.Equal(Color.white, text.color);
        }
    }
}
