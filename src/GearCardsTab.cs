using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tab of the gear screen: a titled category of gear cards per gear type, or one category
/// holding every card.
/// </summary>
public class GearCardsTab : MonoBehaviour {
	public Transform content;
	public GameObject categoryPrefab;
	public GameObject cardPrefab;

	private List<GearIcon> cards = new List<GearIcon>();

	/// <summary>
	/// Categories follow the gear types' order of first appearance; titles are the types' text ids.
	/// </summary>
	public void FillWithCategories(List<GearModel> models) {
		foreach (var group in models.GroupBy(model => model.type)) {
			AddCategory(Singleton<Model>.Get.gearTypes[group.Key].lockit, group);
		}
	}

	public void FillWithoutCategories(List<GearModel> models, string titleKey) {
		AddCategory(titleKey, models);
	}

	/// <summary>
	/// Refreshes the cards of that kind, or every card for "all".
	/// </summary>
	public void UpdateContent(string kind) {
		foreach (GearIcon card in cards) {
			if (kind == "all" || card.gear.kind == kind) {
				card.Fill(card.gear);
			}
		}
	}

	private void AddCategory(string titleKey, IEnumerable<GearModel> models) {
		GameObject category = Instantiate(categoryPrefab, content, false);
		category.GetComponentInChildren<Text>().text = L.Loc(titleKey);
		foreach (GearModel model in models) {
			GearIcon card = Instantiate(cardPrefab, category.transform, false).GetComponent<GearIcon>();
			card.Fill(model);
			cards.Add(card);
		}
	}
}
