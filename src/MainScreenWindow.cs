/*
 * Hosts the main screen: each sub-view is created lazily under the window's transform and one is
 * kept as currentScreen. A static instance gives global access. Constructing a new window disposes
 * the previous top and bottom bars before creating fresh ones. Only a construction while instance
 * is null ends load timing and starts social init; choosing yes on the account-conflict popup
 * stores the new auth id, disconnects, reloads the scene and disposes every registered singleton.
 * The window adds itself to AllSingletons.
 */
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;
using IDisposable = System.IDisposable;
using UnityEngine.SceneManagement;

public class MainScreenConnector : MonoBehaviour {
	public GameObject background;
}

public class MainScreenWindow : AWindow<MainScreenConnector>, IDisposable {
	private GearScreenView gearScreenView;
	private HomeScreenView homeScreenView;
	private ShopScreenView shopScreenView;
	private RoomSelectionView roomSelectionView;
	private RankingWindow rankingWindow;

	/// <summary>
	/// Null before any screen is chosen and after ViewType.None.
	/// </summary>
	public IMainScreenElement currentScreen;

	public static MainScreenWindow instance;

	/// <summary>
	/// Lazy getters: the comparisons in OnChangeScreenButton also create any view not yet built.
	/// </summary>
	public GearScreenView GearScreenView {
		get {
			if (gearScreenView == null) {
				gearScreenView = new GearScreenView(connector.transform);
			}

			return gearScreenView;
		}
	}

	public HomeScreenView HomeScreenView {
		get {
			if (homeScreenView == null) {
				homeScreenView = new HomeScreenView(connector.transform);
			}

			return homeScreenView;
		}
	}

	public ShopScreenView ShopScreenView {
		get {
			if (shopScreenView == null) {
				shopScreenView = new ShopScreenView(connector.transform);
			}

			return shopScreenView;
		}
	}

	public RoomSelectionView RoomSelectionView {
		get {
			if (roomSelectionView == null) {
				roomSelectionView = new RoomSelectionView(connector.transform);
			}

			return roomSelectionView;
		}
	}

    public RankingWindow RankingWindow {
        get {
            if (rankingWindow == null) {
                rankingWindow = new RankingWindow(connector.transform);
            }

            return rankingWindow;
        }
    }

	public static MainScreenWindow Get {
		get {
			return instance;
		}
	}

	public MainScreenWindow() : base("GUI/MainScreen/MainScreen", ESortLayer.MAIN) {
		//This is to avoid the very first state of the bars's animations.
		bool isNotTheFirst = instance != null;
		if (isNotTheFirst) {
			TopBarView.Get.Dispose();
			TopBarView.instance = null;
			BottomBarView.Get.Dispose();
			BottomBarView.instance = null;
		}
		instance = this;
		new TopBarView();
		new BottomBarView();
		if (!isNotTheFirst) {
			Singleton<StatsManager>.Get.End(StatsManager.GAME_LOAD_TIME);
			Singleton<SocialManager>.Get.Init(response => {
				Singleton<WindowManager>.Get.Push<AccountConflictPopup>().Start(response.PlayerName, () => {
					// The new auth id is stored before the disconnect request; after the response,
					// the connection is disposed, the active scene reloaded and the singleton list
					// disposed and cleared.
					PlayerPrefs.SetString(Constants.AUTH_ID, response.AuthId);
					Singleton<ConnectionHandler>.Get.SendRequest(new Disconnect(), (DisconnectResponse resp) => {
						ConnectionHandler.ClearAsyncCallbacks();
						Singleton<ConnectionHandler>.Get.Dispose();
						SceneManager.LoadScene(SceneManager.GetActiveScene().name);
						AllSingletons.singletons.ForEach(s => s.Dispose());
						AllSingletons.singletons.Clear();
					});
				}, () => {
					// Declining starts the social connection instead.
					Singleton<SocialManager>.Get.DoConnectSocial();
				});
			});
		}
		AllSingletons.singletons.Add(this);
	}

	public void OnChangeScreenButton(ViewType viewType) {
		if (currentScreen != null) {
			currentScreen.IsVisible = false;
		}

		// Leaving gear, shop or ranking un-hides the top bar; entering any of those hides it again
		// in the switch below.
		if (currentScreen == GearScreenView || currentScreen == ShopScreenView || currentScreen == RankingWindow) {
			TopBarView.Get.UnhideAnimation();
		}

		switch (viewType) {
			case ViewType.Gear:
				currentScreen = GearScreenView;
				TopBarView.Get.HideAnimation();
				break;
			case ViewType.Home:
				currentScreen = HomeScreenView;
				break;
			case ViewType.Room:
				currentScreen = RoomSelectionView;
				break;
			case ViewType.Ranking:
				currentScreen = RankingWindow;
				TopBarView.Get.HideAnimation();
				break;

			case ViewType.Shop:
				currentScreen = ShopScreenView;
				TopBarView.Get.HideAnimation();
				break;

			case ViewType.None:
				currentScreen = null;
				break;
		}

		if (currentScreen != null) {
			currentScreen.IsVisible = true;
		}

		// Room selection also clears the bottom bar's selection.
		if (viewType == ViewType.Room) {
			BottomBarView.instance.Unselect();
		}

		// The background shows only for Home, Room and Ranking.
		bool flagShowBackground = viewType == ViewType.Home || viewType == ViewType.Room || viewType == ViewType.Ranking;
		connector.background.SetActive(flagShowBackground);
	}

	public override void OnFinish() {
		Singleton<ConnectionHandler>.Get.UnregisterAllCallbacks(TopBarView.Get);
	}

	public override void OnFreeze() {
	}

	public override void OnUnfreeze() {
		// Returning to the top re-requests player data with no callback and refreshes the home
		// league arrow.
		Singleton<ConnectionHandler>.Get.SendRequest<PlayerMessage>(new PlayerRequest(), null);

		HomeScreenView.SetLeagueArrow();
	}

	public override void Update() {
		if (Visible) {
			if (currentScreen != null) {
				TopBarView.Get.Visible = true;
				BottomBarView.Get.Visible = true;
			}

			Singleton<OpponentConnectionLost>.Get.HidePopup();

			if (RankingWindow != null) {
				RankingWindow.Update();
			}
		}

		// Runs every frame even while hidden, and also creates the gear view on the first Update.
		GearScreenView.Update();
	}

	public override void Dispose() {
		base.Dispose();
		// With instance null, the next constructor takes the first-run path again.
		instance = null;
	}
}
