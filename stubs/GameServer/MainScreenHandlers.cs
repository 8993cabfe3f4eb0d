// Stand-in for the game server: links Google Play Games players to game accounts.
using System.Collections.Generic;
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
            return Reply(new AccountLinkResponse());
        });
    }
}
