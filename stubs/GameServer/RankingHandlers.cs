// Stand-in for the game server's rankings: trophies, friends, the player's league with the position
// last seen, player profiles and name changes.
using System.Collections.Generic;
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;

public partial class GameServer
{
    /// <summary>The other players, each with a Facebook account; the first five share the player's league.</summary>
    private static readonly PlayerMessage[] anglers = Enumerable.Range(1, 20)
        .Select(i => new PlayerMessage { Id = 2000 + i, Name = "Angler " + i, Trophies = 1000 - 40 * i, FacebookUserId = "fb" + i }).ToArray();

    partial void RegisterRankingHandlers()
    {
        On<RankingRequest>(r =>
        {
            List<PlayerRank> ranks = Ranks();
            int me = ranks.FindIndex(p => p.Player.Id == player.Id);
            return Reply(new RankingResponse { TopPlayers = { ranks.Take(3) }, Neighbors = { ranks.Skip(me - 2).Take(5) } });
        });
        On<FriendsRankingRequest>(r => Reply(new FriendsRankingResponse { Friends = { Ranks().Where(p => r.FriendsIds.Contains(p.Player.FacebookUserId)) } }));
        On<ConnectWithFacebookRequest>(r =>
        {
            player.FacebookUserId = r.FacebookUserId;
            return Reply(new ConnectWithFacebookResponse());
        });
        On<LeagueUpdateRequest>(r => Reply(League()));
        On<LeagueResultsSeen>(r =>
        {
            lastSeenPosition = League().Ranking.First(p => p.Player.Id == player.Id).Postion;
            seasonEnd = null;
            return Reply();
        });
        On<PlayerProfileRequest>(r =>
        {
            bool me = r.PlayerId == player.Id;
            PlayerMessage p = me ? player : anglers.First(a => a.Id == r.PlayerId);
            return Reply(new PlayerProfileResponse
            {
                PlayerName = p.Name, FacebookId = p.FacebookUserId, Coins = p.Gold, Trophies = p.Trophies,
                DuelsPlayed = me ? 0 : 20, GamesWon = me ? 0 : 7, WinStreak = me ? 0 : 2, BestFisheryID = 1,
                BestFish = me ? null : new Fish { FishId = 2, Weight = 3.5, AimingScore = 10, TargetScore = 20, TimeScore = 5, WeightScore = 15 }
            });
        });
        On<ChangeNameRequest>(r =>
        {
            bool valid = player.ChangeNameLeft > 0 && r.NewName.Trim() != "", existing = anglers.Any(a => a.Name == r.NewName);
            if (valid && !existing)
            {
                player.Name = r.NewName;
                player.ChangeNameLeft--;
            }
            return Reply(new ChangeNameResponse { IsNameValid = valid, IsNameExisting = existing });
        });
    }

    /// <summary>The player's division, the player last.</summary>
    private LeagueUpdate League()
    {
        return new LeagueUpdate
        {
            LeagueId = 1, DivisionId = 1, SecondsToSeasonEnd = 3600, SeasonEnd = seasonEnd?.Clone(), LastSeenPosition = lastSeenPosition,
            Ranking = { anglers.Take(5).Append(player).Select((p, i) => new LeagueUpdate.Types.LeaguePosition { Player = p.Clone(), Postion = i + 1, Score = 50 - 10 * i, NextLeagueDelta = i < 2 ? 1 : 0 }) }
        };
    }

    /// <summary>Everybody by trophies, the player last among equals.</summary>
    private List<PlayerRank> Ranks()
    {
        return anglers.Append(player).OrderByDescending(p => p.Trophies)
            .Select((p, i) => new PlayerRank { Player = p.Clone(), Rank = i + 1 }).ToList();
    }
}
