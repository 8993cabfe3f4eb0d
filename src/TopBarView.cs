using System;
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// Bar above the main screen with the player's currencies and trophies.
/// </summary>
public class TopBarView : ViewBase<TopBarConnector>, IDisposable
{
    public static TopBarView instance;

    // The handler registered with: the reload may have forgotten it by the time this is disposed.
    private readonly ConnectionHandler connection = Singleton<ConnectionHandler>.Get;

    public static TopBarView Get
    {
        get { return instance; }
    }

    /// <summary>
    /// Player registered its PlayerMessage callback at login, before this one, so it is already up
    /// to date when Refresh reads it.
    /// </summary>
    public TopBarView() : base("GUI/MainScreen/TopBar", ESortLayer.TOP_BAR)
    {
        instance = this;
        connection.RegisterResponseCallback<PlayerMessage>(msg => Refresh(), this);
        Refresh();
        AllSingletons.singletons.Add(this);
    }

    private void Refresh()
    {
        Player player = Singleton<Player>.Get;
        connector.softCurrency.text = player.softCurrency.ToString();
        connector.hardCurrency.text = player.hardCurrency.ToString();
        connector.trophies.text = ((int)player.trophies).ToString();
    }

    public void HideAnimation()
    {
        connector.animator.SetTrigger("Hide");
    }

    public void UnhideAnimation()
    {
        connector.animator.SetTrigger("Unhide");
    }

    public override void Dispose()
    {
        connection.UnregisterAllCallbacks(this);
        base.Dispose();
        instance = null;
    }
}
