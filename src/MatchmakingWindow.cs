using System.Collections;
using System.Linq;
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// Opponent search: joins the room, shows both players once the room info lists two, then loads
/// the fishery and hands over to the match HUD.
/// </summary>
public class MatchmakingWindow : AWindow<MatchmakingConnector>
{
    private RoomModel roomModel;
    private bool opponentFound;

    public MatchmakingWindow() : base("GUI/RoomSelection/MatchmakingWindow", ESortLayer.MAIN)
    {
    }

    public void Start(int roomId)
    {
        roomModel = Singleton<Model>.Get.GetRoomModel(roomId);
        Player player = Singleton<Player>.Get;
        connector.roomLogo.sprite = Resources.Load<Sprite>(roomModel.image);
        connector.playerAvatar.sprite = GlobalManager.instance.spriteController.defaultAvatar;
        connector.playerName.text = player.playerName;
        connector.playerTrophies.text = player.trophies.ToString();
        connector.playerCoinsText.text = roomModel.entryFee.ToString();
        connector.opponentName.text = string.Empty;
        connector.opponentTrophies.text = string.Empty;
        connector.opponentCoinsText.text = string.Empty;
        connector.coinsSumText.text = string.Empty;
        connector.findingOpponentText.SetActive(true);
        connector.backButton.onClick.AddListener(OnBackButton);

        Singleton<ConnectionHandler>.Get.RegisterResponseCallback<RoomInfoResponse>(OnRoomInfo, this);
        Singleton<RoomState>.Get.choosedRoomIndex = roomId;
        Singleton<RoomState>.Get.JoinRoom(roomId);
    }

    private void OnBackButton()
    {
        Singleton<RoomState>.Get.LeaveRoom();
        connector.roomLeft = true;
        connector.LeaveMatchmakingWindow();
    }

    /// <summary>
    /// The first room info with two players shows the opponent and starts the match; leaving is
    /// no longer possible then.
    /// </summary>
    private void OnRoomInfo(RoomInfoResponse msg)
    {
        if (opponentFound || connector.roomLeft || msg.Players.Count < 2) return;

        opponentFound = true;
        RoomPlayerMessage opponent = msg.Players.First(p => !Singleton<Player>.Get.IsMe(p.Id));
        connector.opponentName.text = opponent.Name;
        connector.opponentTrophies.text = opponent.Trophies.ToString();
        connector.opponentCoinsText.text = roomModel.entryFee.ToString();
        connector.coinsSumText.text = (roomModel.entryFee * 2).ToString();
        connector.findingOpponentText.SetActive(false);
        connector.backButton.interactable = false;
        GlobalManager.instance.StartCoroutine(StartMatch(msg));
    }

    /// <summary>
    /// Waits for the coin transfer to be shown, loads the game scene and the fishery, then hides
    /// the main screen under the match HUD and joins the round.
    /// </summary>
    private IEnumerator StartMatch(RoomInfoResponse roomInfo)
    {
        yield return new WaitForSeconds(connector.delayBeforeCoins + connector.transferingCoinsTime
            + connector.delayAfterCoinsTransfered + connector.delayAfterCoinsShown);

        AsyncOperation op = Singleton<Minigame>.Get.LoadScene();
        while (!op.isDone)
        {
            yield return null;
        }
        var fisheryOp = Singleton<Minigame>.Get.LoadFishery(roomModel);
        while (!fisheryOp.IsDone())
        {
            yield return null;
        }

        Singleton<Minigame>.Get.OnFisheryLoaded(fisheryOp.GetAsset<GameObject>(), () =>
        {
            Singleton<WindowManager>.Get.Pop<MatchmakingWindow>();
            MainScreenWindow.Get.Visible = false;
            TopBarView.Get.Visible = false;
            BottomBarView.Get.Visible = false;
            Singleton<WindowManager>.Get.Push<GameHudWindow>().Start(roomInfo);
            Singleton<RoomState>.Get.JoinRound();
        });
        GlobalManager.instance.soundManager.PlayFisheryMusic(roomModel);
    }

    public override void OnFinish()
    {
        Singleton<ConnectionHandler>.Get.UnregisterAllCallbacks(this);
    }

    public override void OnFreeze()
    {
    }

    public override void OnUnfreeze()
    {
    }

    public override void Update()
    {
    }
}
