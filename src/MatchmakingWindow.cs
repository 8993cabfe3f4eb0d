using System.Linq;
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// Opponent search: joins the room and shows both players once the room info lists two.
/// </summary>
public class MatchmakingWindow : AWindow<MatchmakingConnector>
{
    private RoomModel roomModel;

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
    /// Shows the opponent once the room info lists one.
    /// </summary>
    private void OnRoomInfo(RoomInfoResponse msg)
    {
        RoomPlayerMessage opponent = msg.Players.FirstOrDefault(p => !Singleton<Player>.Get.IsMe(p.Id));
        if (opponent == null) return;

        connector.opponentName.text = opponent.Name;
        connector.opponentTrophies.text = opponent.Trophies.ToString();
        connector.opponentCoinsText.text = roomModel.entryFee.ToString();
        connector.coinsSumText.text = (roomModel.entryFee * 2).ToString();
        connector.findingOpponentText.SetActive(false);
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
