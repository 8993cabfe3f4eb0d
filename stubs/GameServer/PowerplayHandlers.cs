// Stand-in for the game server's powerplay requests: a use with a charge left spends it and is
// answered with the use itself and the new charges.
using System.Collections.Generic;
using Com.Dorvoro.Mango.Pvp.Messages;

public partial class GameServer
{
    partial void RegisterPowerplayHandlers()
    {
        On<PowerplayUse>(r =>
        {
            int left = charges.GetValueOrDefault(r.PowerplayId);
            if (left == 0) return Reply();
            charges[r.PowerplayId] = --left;
            var update = new PowerplayUpdate();
            update.Charges.Add(new PowerplayUpdate.Types.PowerplayCharge { PowerplayId = r.PowerplayId, Charges = left });
            return Reply(r, update);
        });
    }
}
