using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Stats of one piece of the current preset, with the combo bonus when the preset has one.
/// </summary>
public class GearStatsPanel : MonoBehaviour {
	public Button button;
	public Image icon;
	public Text nameText;
	public Text levelText;
	public Text statsText;
	public Text bonusText;

	public void Fill(GearPiece piece) {
		GearModel gear = Singleton<Model>.Get.gear[piece.ModelId];
		icon.sprite = Resources.Load<Sprite>(gear.icon);
		nameText.text = gear.name;
		levelText.text = L.Loc("gear_level", "level", piece.Level.ToString());
		statsText.text = StatsText(gear, piece.Level);
	}

	/// <summary>
	/// The bonus text id depends on the kind, e.g. "gear_bonus_rod".
	/// </summary>
	public void FillBonus(GearPiece piece, string kind) {
		GearModel gear = Singleton<Model>.Get.gear[piece.ModelId];
		bonusText.gameObject.SetActive(true);
		bonusText.text = L.Loc("gear_bonus_" + kind, "bonus", gear.comboBonus.ToString());
	}

	public void FillNoBonus() {
		bonusText.gameObject.SetActive(false);
	}

	/// <summary>
	/// One "name: value" line per stat; levels past the table's end show the last value.
	/// </summary>
	public static string StatsText(GearModel gear, int level) {
		return string.Join("\n", gear.stats.Select(stat => L.Loc(stat.Key) + ": " + StatValue(stat.Value, level)));
	}

	public static float StatValue(List<float> values, int level) {
		return values[Mathf.Clamp(level - 1, 0, values.Count - 1)];
	}
}
