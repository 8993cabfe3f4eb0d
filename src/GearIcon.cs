using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// One gear card: icon, name, level of the owned piece and an upgrade badge. Clicking an owned card
/// opens its info; gear not owned yet opens as a level 1 preview. In the gear comparison it shows the
/// gear at a level with its level bar and rarity instead.
/// </summary>
public class GearIcon : MonoBehaviour {
	public Image icon;
	public Text nameText;
	public Text levelText;
	public GameObject upgradeBadge;
	public Button button;
	public Image levelBar;
	public Image rarityBar;

	public GearModel gear;

	public void Fill(GearModel gear) {
		this.gear = gear;
		icon.sprite = Resources.Load<Sprite>(gear.icon);
		nameText.text = gear.name;

		GearPiece piece;
		bool owned = Singleton<GearManager>.Get.ownedPieces.TryGetValue(gear.id, out piece);
		levelText.text = owned ? L.Loc("gear_level", "level", piece.Level.ToString()) : L.Loc("gear_not_owned");
		upgradeBadge.SetActive(owned && Singleton<GearManager>.Get.CanUpgrade(piece));

		button.onClick.SetListener(() => Singleton<WindowManager>.Get.Push<GearInfoWindow>().Start(gear.id, !owned, 1));
	}

	/// <summary>
	/// The last level has a bar of its own.
	/// </summary>
	public void Show(GearModel gear, int level) {
		SpriteController sprites = GlobalManager.instance.spriteController;
		icon.sprite = Resources.Load<Sprite>(gear.icon);
		nameText.text = gear.name;
		levelBar.sprite = level > gear.upgradeCards.Count ? sprites.maxLevelBar : sprites.normalBar;
		rarityBar.sprite = sprites.getRarity(gear.rarity).bar;
	}
}
