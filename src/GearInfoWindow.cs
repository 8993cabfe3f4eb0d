using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Popup with a gear's stats. An owned piece can be upgraded or put into the current preset; a
/// preview shows the gear at the given level with no actions.
/// </summary>
public class GearInfoWindow : AWindow<GearInfoConnector> {
	public GearInfoWindow() : base("GUI/Gear/GearInfoWindow", ESortLayer.POPUP) {
		isFullScreen = false;
	}

	public void Start(int gearId, bool preview, int previewLevel) {
		GearModel gear = Singleton<Model>.Get.gear[gearId];
		GearPiece piece = preview ? null : Singleton<GearManager>.Get.ownedPieces[gearId];
		int level = preview ? previewLevel : piece.Level;

		connector.icon.sprite = Resources.Load<Sprite>(gear.icon);
		connector.nameText.text = gear.name;
		connector.levelText.text = L.Loc("gear_level", "level", level.ToString());
		connector.statsText.text = GearStatsPanel.StatsText(gear, level);
		connector.closeButton.onClick.AddListener(Close);

		bool maxLevel = level > gear.upgradeCards.Count;
		connector.cardsText.text = maxLevel || preview ? string.Empty : piece.Quantity + "/" + gear.upgradeCards[level - 1];
		connector.upgradeButton.gameObject.SetActive(!preview && !maxLevel);
		connector.equipButton.gameObject.SetActive(!preview && GearManagerMapper.GearId(Singleton<GearManager>.Get.CurrentPreset, gear.kind) != gearId);
		if (preview) {
			return;
		}

		if (!maxLevel) {
			int cost = gear.upgradeCosts[level - 1];
			connector.upgradePriceText.text = cost.ToString();
			Singleton<ShopManager>.Get.ColorInsufficentSCText(connector.upgradePriceText, cost);
			connector.upgradeButton.interactable = Singleton<GearManager>.Get.CanUpgrade(piece) && Singleton<Player>.Get.HasEnoughSC(cost);
			connector.upgradeButton.onClick.AddListener(() => {
				Singleton<GearManager>.Get.Upgrade(gearId);
				Close();
			});
		}
		connector.equipButton.onClick.AddListener(() => {
			Singleton<GearManager>.Get.Equip(gear);
			Close();
		});
	}

	private void Close() {
		Singleton<WindowManager>.Get.Pop<GearInfoWindow>();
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
