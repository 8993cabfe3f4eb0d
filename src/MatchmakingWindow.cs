using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// Opponent search: joins the room, shows both players once the room info lists two, moves both
/// entry fees into the pot and joins the round.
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
        Singleton<RoomState>.Get.chosenRoomId = roomId;
        Singleton<RoomState>.Get.JoinRoom(roomId);
    }

    private void OnBackButton()
    {
        if (Singleton<RoomState>.Get.IsJoinPending() && !Singleton<RoomState>.Get.InRoom)
        {
            // Not in the room until the join is answered; the leave follows the answer.
            Singleton<ConnectionHandler>.Get.RegisterResponseCallback<JoinRoomResponse>(LeaveAfterJoin, connector);
        }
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
        connector.findingOpponentText.SetActive(false);
        connector.progressBarProgress.gameObject.SetActive(false);
        connector.StartCoroutine(TransferCoins());
    }

    private void LeaveAfterJoin(JoinRoomResponse msg)
    {
        Singleton<ConnectionHandler>.Get.UnregisterResponseCallback<JoinRoomResponse>(LeaveAfterJoin, connector);
        Singleton<RoomState>.Get.LeaveRoom();
    }

    /// <summary>
    /// Both fees travel start -> middle -> end while the pot counts up, then the round is joined
    /// unless back was pressed.
    /// </summary>
    private IEnumerator TransferCoins()
    {
        yield return new WaitForSeconds(connector.delayBeforeCoins);
        float half = connector.transferingCoinsTime / 2;
        DOTween.Sequence()
            .Append(connector.coinStart1.DOMove(connector.coinMiddle1.position, half))
            .Join(connector.coinStart2.DOMove(connector.coinMiddle2.position, half))
            .Append(connector.coinStart1.DOMove(connector.coinEnd.position, half))
            .Join(connector.coinStart2.DOMove(connector.coinEnd.position, half));
        DOTween.To(() => Vector3.zero, v => connector.coinsSumText.text = ((int)v.x).ToString(),
            new Vector3(roomModel.entryFee * 2, 0, 0), connector.transferingCoinsTime);
        yield return new WaitForSeconds(connector.transferingCoinsTime + connector.delayAfterCoinsTransfered);
        if (!connector.roomLeft)
        {
            Singleton<RoomState>.Get.JoinRound();
        }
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
