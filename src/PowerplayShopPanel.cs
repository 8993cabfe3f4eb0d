/*
 * Shop panel of powerplay chests, shown only when the Powerplays feature is on.
 */
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;

public class PowerplayShopPanel : ShopCategoryPanel {

    void Awake() {
        gameObject.SetActive(GlobalManager.instance.features.Powerplays);
    }

    public override void Init() {
        // An inactive panel, hidden in Awake, creates no icons.
        if (!gameObject.activeSelf) return;

        foreach (Chest chest in ShopManager.Get.powerplayChests) {
            PowerplayShopIcon icon = Instantiate(
                iconPrefab,
                iconsContainer
            ).GetComponent<PowerplayShopIcon>();
            shopIcons.Add(icon);
            // First throws if no powerplay pack has this chest's id.
            PowerplayPacksModel model = Model.Get.powerplayPacks.Values.First(p => p.chestId == chest.Id);
            icon.Init(model);
        }
    }
}
