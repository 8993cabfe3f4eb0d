using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop entry for a powerplay pack: shows the contents of its server chest and buys the chest.
/// </summary>
public class PowerplayShopIcon : ShopIcon {

    public Text titleText;
    public Text quantityText;
    public Button button;

    PowerplayPacksModel pack;

    /// <summary>
    /// Adds a click listener each time it runs, so it should run once per icon.
    /// </summary>
    public void Init(PowerplayPacksModel pack) {
        this.pack = pack;
        Fill();
        button.onClick.AddListener(OnIconClick);
    }

    /// <summary>
    /// The chest in the latest shop state; null once the shop no longer offers it.
    /// </summary>
    Chest ShopChest {
        get { return ShopManager.Get.powerplayChests.FirstOrDefault(c => c.Id == pack.chestId); }
    }

    /// <summary>
    /// Only offered while the shop still lists the chest unopened.
    /// </summary>
    public override void Refresh() {
        Chest chest = ShopChest;
        button.interactable = chest != null && !chest.IsOpened;
    }

    protected override void Fill() {
        Chest chest = ShopChest;
        titleText.text = string.Join(", ", chest.Items.Select(item => L.Loc("powerplay_" + item.ModelId)));
        quantityText.text = chest.Items.Sum(item => item.Quantity).ToString();
        Refresh();
    }

    /// <summary>
    /// The server answers with new charges and shop state.
    /// </summary>
    protected override void OnIconClick() {
        BuyShopChest msg = new BuyShopChest();
        msg.Id = pack.chestId;
        ConnectionHandler.Get.SendNotification(msg);
        SoundManager.instance.PlaySingle(SoundManager.instance.buyConfirmation);
    }
}
