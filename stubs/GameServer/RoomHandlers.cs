// Stand-in for the server's rooms: an opponent waits in every room, a round joined takes the entry fee
// and, not left, is handed back by the next init as a rejoin.
using System.Text.Json;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;

public partial class GameServer
{
    private int roomId;

    partial void RegisterRoomHandlers()
    {
        On<JoinRoomRequest>(r =>
        {
            roomId = r.Id;
            return Reply(new JoinRoomResponse { Result = true, Player = player.Clone() }, RoomInfo());
        });
        On<JoinRoundRequest>(r =>
        {
            rejoin = RunningRound(roomId, 1);
            player.Gold -= JsonDocument.Parse(model).RootElement.GetProperty("rooms").GetProperty(roomId.ToString()).GetProperty("entryFee").GetInt32();
            return Reply(new JoinRoundResponse { Result = true, Player = player.Clone() });
        });
        On<LeaveRoomRequest>(r =>
        {
            rejoin = null;
            return Reply(new LeaveRoomResponse { Result = true });
        });
        On<PlayerReady>(r => Reply(new OpponentReady { PlayerId = 2002 }));
    }

    private RoomInfoResponse RoomInfo()
    {
        return new RoomInfoResponse
        {
            RoomId = roomId,
            RoomInstanceId = 7000 + roomId,
            Players = { new RoomPlayerMessage { Id = player.Id, Name = player.Name }, new RoomPlayerMessage { Id = 2002, Name = "Rival", Trophies = 120 } }
        };
    }

    /// <summary>The first miniround in a room, the opponent's state a Phase code (1 fishing, 2 fight, 3 catch).</summary>
    public MatchRejoin RunningRound(int room, int opponentState)
    {
        roomId = room;
        return new MatchRejoin
        {
            RoomInfo = RoomInfo(),
            RoomId = room,
            SelectedPowerplays = { 1 },
            CurrentMiniround = 1,
            SecondsToMiniroundEnd = 45,
            FisheryInit = new FisheryInit { Fishes = { new SpawnedFish(), new SpawnedFish() }, EnemyPowerplays = { 4 } },
            OpponentInfo = new OpponentInfoResponse
            {
                Rod = new GearPiece { ModelId = 1 },
                Reel = new GearPiece { ModelId = 2 },
                State = opponentState,
                Fish = new Fish { FishId = 2 }
            }
        };
    }
}
