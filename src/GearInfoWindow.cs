/*
 * Start does all the work in one pass: it resolves the chosen gear and the current preset's piece
 * of the same kind, fills both icons, upgrade panels and stat bars, then wires the close, upgrade
 * and select buttons. A preview returns before any upgrade or select listener is added, and both
 * of those buttons are hidden. Owned gear gets an upgrade listener only below its last level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Gear comparison popup: left the piece of the same kind in the current preset, right the chosen
/// gear. An owned piece can be upgraded or put into the current preset; a preview shows the gear at
/// the given level with no actions.
/// </summary>
public class GearInfoWindow : AWindow<CompareGearConnector> {
	public GearInfoWindow() : base("GUI/Gear/GearInfoWindow", ESortLayer.POPUP) {
		isFullScreen = false;
	}

	public void Start(int gearId, bool preview, int previewLevel) {
		GearModel gear = Singleton<Model>.Get.gear[gearId];
		// Preview gear need not be owned, so it is not looked up; owned gear must be in
		// ownedPieces, since the dictionary indexer throws on a missing key.
		GearPiece piece = preview ? null : Singleton<GearManager>.Get.ownedPieces[gearId];
		int level = preview ? previewLevel : piece.Level;
		int leftId = GearManagerMapper.GearId(Singleton<GearManager>.Get.CurrentPreset, gear.kind);
		GearModel leftGear = Singleton<Model>.Get.gear[leftId];
		GearPiece leftPiece = Singleton<GearManager>.Get.ownedPieces[leftId];

		connector.leftGearIcon.Show(leftGear, leftPiece.Level);
		connector.rightGearIcon.Show(gear, level);
		connector.leftUpgradeInfo.Fill(leftGear, leftPiece, leftPiece.Level);
		connector.rightUpgradeInfo.Fill(gear, piece, level);
		// The left gear is read with these same keys, so it must carry every stat the chosen gear
		// has; bars beyond the stat count are hidden.
		string[] stats = gear.stats.Keys.ToArray();
		for (int i = 0; i < connector.statBars.Length; i++) {
			connector.statBars[i].gameObject.SetActive(i < stats.Length);
			if (i < stats.Length) {
				connector.statBars[i].Fill(stats[i], GearStatsPanel.StatValue(leftGear.stats[stats[i]], leftPiece.Level), GearStatsPanel.StatValue(gear.stats[stats[i]], level));
			}
		}
		connector.closeBtn.onClick.AddListener(Close);

		// Past the last level once level exceeds the upgrade steps, e.g. three upgradeCards
		// entries make level 4 the maximum.
		bool maxLevel = level > gear.upgradeCards.Count;
		// Select is offered only for owned gear other than the piece already in the preset.
		bool selectable = !preview && leftId != gearId;
		Button upgradeButton = connector.rightUpgradeInfo.upgradeButton;
		upgradeButton.gameObject.SetActive(!preview && !maxLevel);
		connector.selectBtn.gameObject.SetActive(selectable);
		connector.selectBtnInactive.SetActive(!selectable);
		if (preview) {
			return;
		}

		if (!maxLevel) {
			// Cost of leaving the current level; level 1 reads index 0.
			int cost = gear.upgradeCosts[level - 1];
			connector.rightUpgradeInfo.upgradePriceText.text = cost.ToString();
			Singleton<ShopManager>.Get.ColorInsufficentSCText(connector.rightUpgradeInfo.upgradePriceText, cost);
			// Needs both the cards CanUpgrade checks and enough soft currency for the cost.
			upgradeButton.interactable = Singleton<GearManager>.Get.CanUpgrade(piece) && Singleton<Player>.Get.HasEnoughSC(cost);
			upgradeButton.onClick.AddListener(() => {
				Singleton<GearManager>.Get.Upgrade(gearId);
				SoundManager.instance.PlaySingle(SoundManager.instance.upgradeGear);
				Close();
			});
		}
		connector.selectBtn.onClick.AddListener(() => {
			Singleton<GearManager>.Get.Equip(gear);
			SoundManager.instance.PlaySingle(SoundManager.instance.equipGear);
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
