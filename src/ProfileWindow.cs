/*
 * Shows a player's profile in a popup. Start records the id, registers a response callback, sends
 * a profile request and shows a loading panel; the response hides the panel and fills every text.
 * The avatar starts as the default sprite and is replaced when FacebookManager returns an image.
 * Coins are shown only on the viewer's own profile, and tapping the name opens the change-name
 * popup when it is the viewer's profile and renaming is allowed.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

public class ProfileWindowConnector : MonoBehaviour {
    public Text playerName;
    public Button closeButton;
    public Image avatar;
    public Text trophies;
    public Text coinBalance;
    public Text totalEarned;
    public Text duelsPlayed;
    public Text winPercentage;
    public Text gamesWon;
    public Text gamesWon30;
    public Text winStreak;
    public Text bestFishery;
    public Text bestCatch;
    public GameObject coinBalanceLabel;
    public GameObject loadingPanel;
}

public class ProfileWindow : AWindow<ProfileWindowConnector> {
    /// <summary>
    /// Stays -1 until Start runs; the response handler uses it to decide whether coins are shown.
    /// </summary>
    private long currentPlayerId = -1;

    public ProfileWindow() : base("GUI/MainScreen/ProfileWindow", ESortLayer.POPUP) {
        isFullScreen = false;
    }

    public void Start(long playerID) {
        PlayerProfileRequest request = new PlayerProfileRequest();
        request.PlayerId = playerID;
        currentPlayerId = playerID;
        // Registered before the request is sent and removed again in OnFinish.
        Singleton<ConnectionHandler>.Get.RegisterResponseCallback<PlayerProfileResponse>(OnPlayerProfileResponse, this);
        Singleton<ConnectionHandler>.Get.SendRequest<PlayerProfileResponse>(request, null);
        connector.closeButton.onClick.AddListener(() => {Singleton<WindowManager>.Get.Pop<ProfileWindow>();});
        connector.playerName.GetComponent<Button>().onClick.AddListener(() => { if (Singleton<Player>.Get.IsMe(playerID) && Singleton<Player>.Get.CanChangeName) Singleton<WindowManager>.Get.Push<ChangeNamePopup>().Start(); });
        connector.loadingPanel.SetActive(true);
    }

    private void OnPlayerProfileResponse(PlayerProfileResponse msg) {
        connector.loadingPanel.SetActive(false);

        connector.playerName.text = msg.PlayerName;
        connector.trophies.text = msg.Trophies + " trophies";
        connector.avatar.sprite = GlobalManager.instance.spriteController.defaultAvatar;
        FacebookManager.Get.GetAvatar(msg.FacebookId, OnAvatarGet);
        connector.coinBalance.text = msg.Coins.ToString();
        connector.totalEarned.text = msg.TotalEarnedCoins.ToString();

        int duelsPlayed = msg.DuelsPlayed;
        int gamesWon = msg.GamesWon;
        float winPercentage = 0;
        connector.duelsPlayed.text = duelsPlayed.ToString();
        // Zero duels skips the division: 7 wins in 20 duels gives 35.0%, and 0 duels shows 0.0%.
        if (duelsPlayed > 0)
            winPercentage = (((float)gamesWon) / duelsPlayed) * 100;
        connector.winPercentage.text = winPercentage.ToString("0.0") + "%";
        connector.gamesWon.text = gamesWon.ToString();

        connector.gamesWon30.text = msg.GamesWon30.ToString();
        connector.winStreak.text = msg.WinStreak.ToString();
        connector.bestFishery.text = msg.BestFisheryID.ToString();

        FishModel bestFishModel = null;
        Com.Dorvoro.Mango.Pvp.Messages.Fish bestFish = msg.BestFish;
        double bestFishWeight = 0;
        double bestFishScore = 0;
        if (bestFish != null) {
            bestFishModel = Singleton<Model>.Get.GetFishModel(bestFish.FishId);
            bestFishWeight = bestFish.Weight;
            // The score sums the four partial scores; with no best fish the line reads "None, 0.00
            // kg, 0.00 points".
            bestFishScore = bestFish.AimingScore + bestFish.TargetScore + bestFish.TimeScore + bestFish.WeightScore;
        }
        connector.bestCatch.text = (bestFishModel != null ? bestFishModel.name : "None") + ", " + bestFishWeight.ToString("0.00") + " kg, " + bestFishScore.ToString("0.00") + " points";

        // Display coins only if the viewer is the owner of the profile
        bool visibleCoins = Singleton<Player>.Get.IsMe(currentPlayerId);
        // Both branches set active explicitly, so the panel is correct whichever state it had
        // before.
        if (!visibleCoins) {
            connector.coinBalance.gameObject.SetActive(false);
            connector.coinBalanceLabel.SetActive(false);
        } else {
            connector.coinBalance.gameObject.SetActive(true);
            connector.coinBalanceLabel.SetActive(true);
        }
    }

    private void OnAvatarGet(string id, Sprite image) {
        // Replaces the default avatar that OnPlayerProfileResponse set.
        connector.avatar.sprite = image;
    }

    public override void OnFinish() {
        Singleton<ConnectionHandler>.Get.UnregisterResponseCallback<PlayerProfileResponse>(OnPlayerProfileResponse, this);
    }

    public override void OnFreeze() {
    }

    public override void OnUnfreeze() {
    }

    public override void Update() {
    }
}
