/*
 * Keeps the player's league state from LeagueUpdate server messages and decides which league popup
 * the main screen shows. Init registers for later updates and applies the first message. Each
 * update replaces the ranking, builds a map from player id to position and works out the position
 * change. Update runs every frame and shows a season-end popup once, or otherwise a rank-up popup,
 * only while the leagues feature is on and the main screen is current.
 */
using System.Collections.Generic;
using Com.Dorvoro.Mango.Pvp.Messages;
using Google.Protobuf.Collections;
using UnityEngine;

public class LeaguesManager : Singleton<LeaguesManager> {
    public int leagueId;
    public long divisionId;
    public float seasonEnd;
    public RepeatedField<LeagueUpdate.Types.LeaguePosition> ranking;
    public Dictionary<long, LeagueUpdate.Types.LeaguePosition> playerToPosition;
    public LeagueUpdate.Types.SeasonEnd lastSeasonEndInfo;
    public int playerPositionDelta = 0;
    public bool showRankUp = false;
    public bool leaguesUpdated = false;

    /// <summary>
    /// A null message leaves the manager unregistered and its state empty.
    /// </summary>
    public void Init(LeagueUpdate msg) {
        if (msg == null) return;
        ConnectionHandler.Get.RegisterResponseCallback<LeagueUpdate>((response) => UpdateLeagues(response), this);
        UpdateLeagues(msg, true);
    }

    /// <summary>
    /// Replies arrive through the callback registered in Init.
    /// </summary>
    public void Refresh() {
        ConnectionHandler.Get.SendNotification(new LeagueUpdateRequest(), true);
    }

    public LeagueModel CurrentLeagueModel() {
        return Model.Get.leagues[leagueId];
    }

    private void UpdateLeagues(LeagueUpdate msg, bool isFirstUpdate = false) {
        ranking = msg.Ranking;
        leagueId = msg.LeagueId;
        divisionId = msg.DivisionId;
        // Stored as an absolute realtime mark: 3600 seconds left at realtime 100 gives 3700.
        seasonEnd = Time.realtimeSinceStartup + msg.SecondsToSeasonEnd;
        // Once a season-end popup has been shown, later season-end info is dropped.
        lastSeasonEndInfo = leaguesUpdated ? null : msg.SeasonEnd;
        playerToPosition = new Dictionary<long, LeagueUpdate.Types.LeaguePosition>();
        for (int i = 0; i < ranking.Count; i++)
            playerToPosition[ranking[i].Player.Id] = ranking[i];
        
        // The player's id must be in the ranking here, or the indexer throws. A negative delta
        // means the player moved up: position 3, last seen 5, gives -2; none last seen gives 0.
        if (msg.LastSeenPosition > 0)
            playerPositionDelta = playerToPosition[Player.Get.playerID].Postion - msg.LastSeenPosition;
        else
            playerPositionDelta = 0;

        // Rank-up is flagged only for later updates that improve the position outside a season
        // end.
        showRankUp = !isFirstUpdate && playerPositionDelta < 0 && msg.SeasonEnd == null;
    }

    public void Update() {
        if (!GlobalManager.instance.features.Leagues || !(WindowManager.Get.Current() is MainScreenWindow))
            return;

        // The season-end popup takes priority. Clearing the flags afterwards stops the popup from
        // being pushed again on the next frame.
        if (lastSeasonEndInfo != null && !leaguesUpdated) {
            WindowManager.Get.Push<DivisionPopup>().Start(lastSeasonEndInfo);
            TopBarView.Get.Visible = false;
            BottomBarView.Get.Visible = false;
            MainScreenWindow.Get.OnChangeScreenButton(ViewType.None);
            lastSeasonEndInfo = null;
            leaguesUpdated = true;
        } 
        else if (showRankUp) {
            TopBarView.Get.Visible = false;
            BottomBarView.Get.Visible = false;
            MainScreenWindow.Get.OnChangeScreenButton(ViewType.None);
            WindowManager.Get.Push<DivisionRankUpPopup>().Start(ranking);
            showRankUp = false;
        }
    }
}
