// Stand-in for the game server: links Google Play Games players to game accounts; the duel chests.
using System;
using System.Collections.Generic;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;

public partial class GameServer
{
    /// <summary>The game account each Google Play Games player id is linked to.</summary>
    public readonly Dictionary<string, PlayerMessage> linkedAccounts = new Dictionary<string, PlayerMessage>();

    partial void RegisterMainScreenHandlers()
    {
        On<GpgLinkedAccountInfoRequest>(r =>
        {
            linkedAccounts.TryGetValue(r.GpgsId, out PlayerMessage account);
            return Reply(new LinkedAccountInfoResponse { SocialId = r.GpgsId, Signature = "signed-" + r.GpgsId, AuthId = account?.AuthId ?? "", PlayerName = account?.Name ?? "" });
        });
        On<AccountLinkRequest>(r =>
        {
            linkedAccounts[r.SocialId] = player;
            return Reply();
        });
        On<ChestsRequest>(r => Reply(Chests()));
    }

    /// <summary>The chests with the seconds left; once they are up, the opening chest is opened.</summary>
    private ChestsResponse Chests()
    {
        int left = (int)Math.Ceiling((chestOpens - DateTime.UtcNow).TotalSeconds);
        foreach (Chest chest in chests.DuelChests)
            if (left <= 0 && chest.IsOpening)
            {
                chest.IsOpening = false;
                chest.IsOpened = true;
            }
        chests.SecondsToDuelChestOpen = Math.Max(0, left);
        return chests.Clone();
    }
}
