using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Keeps the powerplay charges and the active powerplays of both players, and drives their
/// per-frame hooks.
/// </summary>
public class PowerPlayManager : MonoBehaviour
{
    public GameObject cleansePrefab;
    public GameObject enlargementPrefab;
    public GameObject freezeVfxPrefab;

    private Dictionary<int, int> charges = new Dictionary<int, int>();
    public List<IPowerplay> playerPowerplays = new List<IPowerplay>();
    public List<IPowerplay> opponentPowerplays = new List<IPowerplay>();

    private static IPowerplay Find(int id)
    {
        IPowerplay[] all = { Singleton<FreezePowerplay>.Get, Singleton<ClairvoyantPowerplay>.Get,
            Singleton<InktopusPowerplay>.Get, Singleton<ElectricEelPowerplay>.Get,
            Singleton<CleansePowerplay>.Get, Singleton<EnlargementPowerplay>.Get };
        return all.FirstOrDefault(p => p.Id == id);
    }

    public void Init(PowerplayUpdate msg)
    {
        OnPowerplayUpdate(msg);
    }

    /// <summary>
    /// The server answers a PowerplayUse with the same message when the use counts; new charges
    /// come in PowerplayUpdate pushes.
    /// </summary>
    public void RegisterResponseCallback()
    {
        var conn = Singleton<ConnectionHandler>.Get;
        conn.RegisterResponseCallback<PowerplayUpdate>(OnPowerplayUpdate, this);
        conn.RegisterResponseCallback<PowerplayUse>(OnPowerplayUse, this);
        conn.RegisterResponseCallback<OpponentUsedPowerplay>(OnOpponentUsedPowerplay, this);
    }

    public int GetCharges(int id)
    {
        int count;
        return charges.TryGetValue(id, out count) ? count : 0;
    }

    /// <summary>
    /// Asks the server to use the powerplay; nothing is sent without a charge left.
    /// </summary>
    public void UsePowerplay(int id)
    {
        if (GetCharges(id) > 0)
        {
            var msg = new PowerplayUse { PlayerId = Singleton<Player>.Get.playerID, PowerplayId = id };
            Singleton<ConnectionHandler>.Get.SendNotification(msg, true);
        }
    }

    private void OnPowerplayUpdate(PowerplayUpdate msg)
    {
        foreach (var charge in msg.Charges)
        {
            charges[charge.PowerplayId] = charge.Charges;
        }
    }

    private void OnPowerplayUse(PowerplayUse msg)
    {
        var powerplay = Find(msg.PowerplayId);
        if (powerplay != null && Singleton<Player>.Get.IsMe(msg.PlayerId))
        {
            playerPowerplays.Add(powerplay);
            powerplay.OnPowerplay();
        }
    }

    private void OnOpponentUsedPowerplay(OpponentUsedPowerplay msg)
    {
        var powerplay = Find(msg.PowerplayId);
        if (powerplay != null)
        {
            opponentPowerplays.Add(powerplay);
            powerplay.OnOpponentPowerplay();
        }
    }

    public void RemovePlayerPowerplay(int id)
    {
        playerPowerplays.RemoveAll(p => p.Id == id);
    }

    public void RemoveOpponentPowerplay(int id)
    {
        opponentPowerplays.RemoveAll(p => p.Id == id);
    }

    /// <summary>
    /// The local player's Cleanse ends the opponent's powerplays acting on the player.
    /// </summary>
    public void CleansePowerplays()
    {
        foreach (var powerplay in opponentPowerplays.ToArray())
        {
            powerplay.OnOpponentPowerplayEnd();
        }
    }

    /// <summary>
    /// The opponent's Cleanse ends the local player's powerplays acting on the opponent.
    /// </summary>
    public void CleanseOpponentsPowerplays()
    {
        foreach (var powerplay in playerPowerplays.ToArray())
        {
            powerplay.OnPowerplayEnd();
        }
    }

    private void Update()
    {
        foreach (var powerplay in playerPowerplays.ToArray())
        {
            powerplay.Update();
        }

        foreach (var powerplay in opponentPowerplays.ToArray())
        {
            powerplay.OpponentUpdate();
        }
    }
}
