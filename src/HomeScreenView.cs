/*
 * Defines the home screen's references and a view that wires the play button to room selection and
 * the ranking button to the ranking screen. It refreshes the chest slots once at construction and
 * sets a league arrow from the player's position change. Becoming visible asks the cross-promo
 * controller to try showing its icon, and hiding disposes the running instance. The ranking and
 * news buttons appear only when their features are enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;
using BrarimexCommon.Crosspromo;

public class HomeScreenConnector : MonoBehaviour {
	public InjectPrefab duelButton;
	public Button rankingButton;
	public Button newsButton;

	public Image leagueArrow;
	[Header("League arrows")]
	public Sprite arrowDown;
	public Sprite arrowUp;
}

public class HomeScreenView : ViewBase<HomeScreenConnector>, IMainScreenElement {
	private List<ChestSlot> chestsSlots;

	public HomeScreenView(Transform parent) : base("GUI/MainScreen/HomeScreen", parent, ESortLayer.MAIN) {
		chestsSlots = connector.GetComponentsInChildren<ChestSlot>().ToList();

		// The play button lives inside an injected prefab, so it is looked up on the injected
		// instance.
		ButtonWithText startButton = connector.duelButton.InjectedInstance.GetComponentInChildren<ButtonWithText>();
		startButton.button.onClick.AddListener(OnButtonClick);
		startButton.text.text = L.Loc("button_play");

		connector.rankingButton.onClick.AddListener(OnRankingButtonClick);

		foreach (var item in chestsSlots) {
			item.Refresh();
		}

		SetLeagueArrow();

		connector.rankingButton.gameObject.SetActive(GlobalManager.instance.features.Leagues);
		connector.newsButton.gameObject.SetActive(GlobalManager.instance.features.OnlineNews);
	}

	public bool IsVisible {
		set {
			SetLeagueArrow();
			Visible = value;

			if (Visible) {
				BetterSingleton<CrosspromoController>.get.TryToShowIcon(connector.transform.GetComponentInParent<Canvas>(), new Vector2(1, .67f), false, string.Empty, null, null, 0);
			} else {
				BetterSingleton<CrosspromoController>.get.DisposeRunningInstance();
			}
		}
	}

	public void OnRankingButtonClick() {
		MainScreenWindow.Get.OnChangeScreenButton(ViewType.Ranking);
	}

	public void OnButtonClick() {
		MainScreenWindow.Get.OnChangeScreenButton(ViewType.Room);
	}

	/// <summary>
	/// A delta of 3 shows arrowDown, -2 shows arrowUp, and 0 hides the arrow.
	/// </summary>
	public void SetLeagueArrow() {
		int delta = Singleton<LeaguesManager>.Get.playerPositionDelta;

		if (delta > 0) {
			connector.leagueArrow.enabled = true;
			connector.leagueArrow.sprite = connector.arrowDown;
		} else if (delta < 0) {
			connector.leagueArrow.enabled = true;
			connector.leagueArrow.sprite = connector.arrowUp;
		} else {
			connector.leagueArrow.enabled = false;
		}
	}
}
