// Stand-in for the game server's powerplay requests: a use spends a charge and is answered with the
// use itself and the new charges.
using Com.Dorvoro.Mango.Pvp.Messages;

public partial class GameServer
{
    partial void RegisterPowerplayHandlers()
    {
        On<PowerplayUse>(r =>
        {
            var update = new PowerplayUpdate();
            update.Charges.Add(new PowerplayUpdate.Types.PowerplayCharge { PowerplayId = r.PowerplayId, Charges = --charges[r.PowerplayId] });
            return Reply(r, update);
        });
    }
}
