/// <summary>
/// Creates one SoftCurrencyPackIcon per soft currency pack in the model and adds it to shopIcons,
/// so the inherited Refresh reaches it.
/// </summary>
public class SoftCurrencyPanel : ShopCategoryPanel {
    public override void Init() {
        foreach (var scPack in Model.Get.scPacks.Values) {
            var currencyIcon = Instantiate(
                                    iconPrefab,
                                    iconsContainer)
                .GetComponent<SoftCurrencyPackIcon>();
            shopIcons.Add(currencyIcon);
            currencyIcon.Init(scPack);
        }
    }
}
