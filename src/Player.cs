/*
 * Keeps the local player's account state in step with server messages. Init stores the ID,
 * registers callbacks for join-room, join-round and player messages, and applies the first
 * message. Every update goes through Refresh, which copies the fields, logs out of Facebook if a
 * different Facebook account is signed in, and raises OnChange.
 */
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;
using System;

public class Player : Singleton<Player>
{
    public event Action<Player> OnChange;

    public long playerID;
    public int softCurrency;
    public int hardCurrency;
    public double trophies;
    public string playerName;
    public int changeNameLeft;
    public string facebookId;

    public void Init(PlayerMessage msg)
    {
        playerID = msg.Id;

        ConnectionHandler handler = ConnectionHandler.Get;

        // Each callback is registered with this as its owner.
        handler.RegisterResponseCallback<JoinRoomResponse>(OnJoinRoom, this);
        handler.RegisterResponseCallback<JoinRoundResponse>(OnJoinRound, this);
        handler.RegisterResponseCallback<PlayerMessage>(OnPlayerMessage, this);

        Refresh(msg);
    }

    public bool CanChangeName
    {
        get
        {
            return changeNameLeft > 0;
        }
    }

    public bool IsMe(long ID)
    {
        // Compares the given ID only against the ID stored by Init, because Refresh never changes
        // it.
        return playerID == ID;
    }

    public bool HasEnoughHC(int hc)
    {
        // Uses >=, so an exact balance is enough, for example 50 is enough for a cost of 50.
        return hardCurrency >= hc;
    }
    public bool HasEnoughSC(int sc)
    {
        return softCurrency >= sc;
    }


    void OnJoinRound(JoinRoundResponse msg)
    {
        Refresh(msg.Player);
    }

    void OnJoinRoom(JoinRoomResponse msg)
    {
        Refresh(msg.Player);
    }

    void OnPlayerMessage(PlayerMessage msg)
    {
        Refresh(msg);
    }

    public void Refresh(PlayerMessage plr)
    {
        playerName = plr.Name;
        softCurrency = plr.Gold;
        hardCurrency = plr.HardCurrency;
        changeNameLeft = plr.ChangeNameLeft;
        facebookId = plr.FacebookUserId;

        // If the logged-in Facebook user differs from the account's stored ID, that user is logged
        // out, including when the account has no Facebook ID.
        if (FacebookManager.Get.IsLoggedIn && FacebookManager.Get.UserId != facebookId)
        {
            FacebookManager.Get.LogOut();
        }

        // A trophy value of 0 or less keeps the previous count, so a message without trophies does
        // not reset it.
        if (plr.Trophies > 0.0D)
        {
            trophies = plr.Trophies;
        }
        // Subscribers are notified only after all the fields above are updated.
        if(OnChange != null)
        {
            OnChange(this);
        }
    }
}
