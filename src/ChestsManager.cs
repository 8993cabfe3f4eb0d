using System.Linq;
using UnityEngine;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// The player's chests as the server last sent them; timers count down from when they arrived.
/// </summary>
public class ChestsManager : Singleton<ChestsManager>
{
    public ChestsResponse chests;
    private float receivedTime;
    private bool refreshRequested;

    /// <summary>
    /// Later ChestsResponse pushes replace the state the same way.
    /// </summary>
    public void Init(ChestsResponse msg)
    {
        Singleton<ConnectionHandler>.Get.RegisterResponseCallback<ChestsResponse>(OnChestsResponse, this);
        OnChestsResponse(msg);
    }

    private void OnChestsResponse(ChestsResponse msg)
    {
        chests = msg;
        receivedTime = Time.realtimeSinceStartup;
        refreshRequested = false;
    }

    /// <summary>
    /// What is left of a timer sent with the last state, never below zero.
    /// </summary>
    public int SecondsLeft(int secondsWhenReceived)
    {
        return Mathf.Max(0, secondsWhenReceived - (int)(Time.realtimeSinceStartup - receivedTime));
    }

    /// <summary>
    /// The duel chest in that slot, or null for an empty slot.
    /// </summary>
    public Chest GetDuelChest(int index)
    {
        return chests != null && index < chests.DuelChests.Count ? chests.DuelChests[index] : null;
    }

    /// <summary>
    /// Once the opening chest's timer runs out, the new state is asked for once.
    /// </summary>
    public void Update()
    {
        if (chests == null || refreshRequested)
        {
            return;
        }
        if (chests.SecondsToDuelChestOpen > 0 && SecondsLeft(chests.SecondsToDuelChestOpen) == 0 && chests.DuelChests.Any(c => c.IsOpening))
        {
            refreshRequested = true;
            Singleton<ConnectionHandler>.Get.SendRequest<ChestsResponse>(new ChestsRequest(), null);
        }
    }
}
