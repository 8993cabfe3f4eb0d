/*
 * Checks the ranking window's trophies, friends, league and division lists, the league's
 * season-end and rank-up popups, and the profile and name-change windows. Open clicks the home
 * screen's ranking button and returns the window. Rows reads a list back as "rank name" strings,
 * and Sync waits until pushed messages have been handled. League builds LeagueUpdate messages with
 * one entry per delta. Expected rows that no test pushes come from the run's server, and most
 * checks compare rendered text.
 */
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class RankingTests
{
    /// <summary>
    /// Returns the first active object of type T, or null when there is none.
    /// </summary>
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>Rows as "rank name", "*" on the player's own.</summary>
    static string[] Rows(RankingWindowConnector c, bool divisions = false) => (divisions ? c.barrelScrollDivision : c.barrelScrollRanking).scroll.content.GetComponentsInChildren<RankingElement>()
        .Select(e => (e.rank.text + " " + e.playerName.text).Trim() + (e.highlight.activeSelf ? "*" : "")).ToArray();

    static RankingWindowConnector Open()
    {
        Find<HomeScreenConnector>().rankingButton.OnPointerClick(null);
        return Find<RankingWindowConnector>();
    }

    /// <summary>Pushes msg, then steps until the game has handled all it got so far.</summary>
    static void Sync(GameRun run, Google.Protobuf.IMessage msg = null)
    {
        // The push comes before the time request, and waiting for that request's reply is what the
        // summary above relies on to mean the push was handled.
        if (msg != null) run.Server.Push(msg);
        bool got = false;
        ConnectionHandler.Get.SendRequest<ServerTimeResponse>(new ServerTimeRequest(), r => got = true);
        GameRun.StepUntil(() => got);
        // One further step lets the window redraw after the handled messages.
        GameRun.Step();
    }

    static LeagueUpdate League(int id, params int[] deltas)
    {
        var msg = new LeagueUpdate { LeagueId = id };
        // Entry i gets position i + 1 and the name "P" + i, but the entry at index 2 gets id 1001,
        // which the tests treat as the player's own. For deltas (1, 1, 0, 0, -1, -1) this gives
        // six entries, with P2 at position 3 as the highlighted row.
        for (int i = 0; i < deltas.Length; i++)
            msg.Ranking.Add(new LeagueUpdate.Types.LeaguePosition { Player = new PlayerMessage { Id = i == 2 ? 1001 : i, Name = "P" + i }, Postion = i + 1, NextLeagueDelta = deltas[i] });
        return msg;
    }

    [Fact]
    public void TrophiesTabOmitsRanksOnlyAtAGap()
    {
        using var run = new GameRun();
        var c = Open();
        Sync(run);
        // Ranks 4 to 18 fold into the single row "... 15 ...", and the player's own row has no
        // rank text.
        Assert.Equal(new[] { "1 Angler 1", "2 Angler 2", "3 Angler 3", "... 15 ...", "19 Angler 19", "20 Angler 20", "21 Angler*" }, Rows(c));
        // With ranks 1 and 2 adjacent, no gap row is inserted, and neither row is marked as the
        // player's.
        Sync(run, new RankingResponse { TopPlayers = { new PlayerRank { Player = new PlayerMessage { Name = "A" }, Rank = 1 } }, Neighbors = { new PlayerRank { Player = new PlayerMessage { Name = "B" }, Rank = 2 } } });
        Assert.Equal(new[] { "1 A", "2 B" }, Rows(c));
    }

    [Fact]
    public void FriendsTabListsFriendsOnceConnected()
    {
        using var run = new GameRun();
        var c = Open();
        c.friendsRankingButton.OnPointerClick(null);
        Sync(run);
        Assert.Empty(Rows(c));
        Assert.True(c.connectToFBPanel.activeSelf);

        // FB.SetAccount gives the session the ids "fb0", "fb1" and "fb4". The request is expected
        // to list them as fb1, fb4, fb0, not in the order given here.
        FB.SetAccount("fb0", "fb1", "fb4");
        c.facebookButton.OnPointerClick(null);
        GameRun.StepUntil(() => Rows(c).Length == 3);
        Assert.Equal(new[] { "fb1", "fb4", "fb0" }, run.Received<FriendsRankingRequest>().FriendsIds.ToArray());
        Assert.Equal(new[] { "1 Angler 1", "4 Angler 4", "21 Angler*" }, Rows(c));
        Assert.False(c.connectToFBPanel.activeSelf);
        // Logging out returns the static FB state to disconnected for whatever runs next.
        FB.LogOut();
    }

    [Fact]
    public void LeagueTabListsTheLeagueAndTheDivisions()
    {
        using var run = new GameRun();
        var c = Open();
        c.leagueButton.OnPointerClick(null);
        // The seven rows include the "Promotion zone" separator; the extra step lets the header
        // and counter update before they are read.
        GameRun.StepUntil(() => Rows(c).Length == 7);
        GameRun.Step();
        Assert.Equal(new[] { "1 Angler 1", "2 Angler 2", "Promotion zone", "3 Angler 3", "4 Angler 4", "5 Angler 5", "6 Angler*" }, Rows(c));
        Assert.Equal("Bronze League 00:59:59", c.divisionName.text + " " + c.counter.text);

        c.showDivisionsButton.OnPointerClick(null);
        GameRun.Step();
        Assert.Equal(new[] { "1 Gold League", "2 Silver League", "3 Bronze League*" }, Rows(c, true));
        c.divisionsBackButton.OnPointerClick(null);
        Assert.True(c.barrelScrollRanking.gameObject.activeSelf && c.leagueHeader.activeSelf);
        // Opening the divisions and going back must not send a second LeagueUpdateRequest.
        Assert.Single(run.All<LeagueUpdateRequest>());
    }

    [Fact]
    public void LeagueSeparatorsShiftThePlayerAndUnknownLeaguesAreIgnored()
    {
        using var run = new GameRun();
        var c = Open();
        c.leagueButton.OnPointerClick(null);
        Sync(run);
        // In league 2, the entries with positive deltas sit above a "Promotion zone" row and those
        // with negative deltas below a "Relegation zone" row. The player at position 3 lands after
        // the first separator, and the scroll must rest at 0.6.
        Sync(run, League(2, 1, 1, 0, 0, -1, -1));
        Assert.Equal(new[] { "1 P0", "2 P1", "Promotion zone", "3 P2*", "4 P3", "Relegation zone", "5 P4", "6 P5" }, Rows(c));
        Assert.Equal(0.6f, c.scroll.verticalNormalizedPosition, 4);

        // In league 1, with all deltas zero, the "Promotion zone" row comes fourth, after all
        // three entries.
        Sync(run, League(1, 0, 0, 0));
        Assert.Equal("Promotion zone", Rows(c)[3]);
        Sync(run, League(3, 0, 0, 0));
        // League 99 is ignored, so the three rows of league 3 stay on screen.
        Sync(run, League(99, 0, 0, 0));
        Assert.Equal(3, Rows(c).Length);
        Assert.Empty(MainScreenWindow.Get.RankingWindow.leagueRanking);
    }

    [Fact]
    public void SeasonEndShowsOnceAndOverARankUp()
    {
        using var run = new GameRun();
        var msg = League(1, 1, 1, 0);
        // Own position 3 is above the last seen position 5. That difference is what later brings
        // up the rank-up popup once the season end is cleared.
        msg.LastSeenPosition = 5;
        msg.SeasonEnd = new LeagueUpdate.Types.SeasonEnd { NextLeagueId = 2 };
        Sync(run, msg);
        var season = Find<DivisionPopupConnector>();
        Assert.Equal("Silver League", season.leagueName.text);
        season.okButton.OnPointerClick(null);
        // Sending the same season end again must not reopen the popup.
        Sync(run, msg);
        Assert.IsType<MainScreenWindow>(GameRun.Current);

        msg.SeasonEnd = null;
        msg.Ranking[2].Score = 40;
        // Without a season end, the rank-up popup shows league 1 with the own entry's score of 40
        // and the sprite named "bronze".
        Sync(run, msg);
        var up = Find<PromotionPopupConnector>();
        Assert.Equal("Bronze League 40 bronze", up.leagueName.text + " " + up.trophiesLabel.text + " " + up.leagueImage.sprite.name);
        // While the rank-up popup is open, the top bar, bottom bar and home view are all hidden.
        Assert.False(TopBarView.Get.Visible || BottomBarView.Get.Visible || MainScreenWindow.Get.HomeScreenView.Visible);
        up.continueButton.OnPointerClick(null);
        var home = Find<HomeScreenConnector>();
        Assert.True(home.leagueArrow.enabled && home.leagueArrow.sprite == home.arrowUp);
        // The server now has that position seen: the league tab's update shows no rank-up again.
        Open().leagueButton.OnPointerClick(null);
        Sync(run);
        // The league tab's own update must leave the ranking window open, with no popup on top.
        Assert.True(GameRun.Current is MainScreenWindow && MainScreenWindow.Get.RankingWindow.Visible);
    }

    // The init carries the server's league: its season end shows at start, else its last seen position shows the arrow and no rank-up.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void InitLeagueShowsTheSeasonEndOrTheArrowAtStart(bool seasonEnd)
    {
        // The setup gives the server a last seen position of 9 and a season end only when the
        // theory's flag is true.
        using var run = new GameRun(false, setup: s => (s.lastSeenPosition, s.seasonEnd) = (9, seasonEnd ? new LeagueUpdate.Types.SeasonEnd { NextLeagueId = 2 } : null));
        GameRun.StepUntil(() => GameRun.Current is MainScreenWindow or DivisionPopup);
        GameRun.Step(2);
        var home = Find<HomeScreenConnector>();
        if (seasonEnd)
            Assert.Equal("Silver League", Find<DivisionPopupConnector>().leagueName.text);
        else
            Assert.True(GameRun.Current is MainScreenWindow && home.leagueArrow.enabled && home.leagueArrow.sprite == home.arrowUp);
    }

    [Fact]
    public void ProfileShowsOwnCoinsAndNoDuelsAsZero()
    {
        using var run = new GameRun();
        // 2003 is another player and 1001 the player's own id. The own profile shows zeros and
        // "None" with the coin balance visible, while the other hides coins.
        foreach (long id in new[] { 2003, 1001 })
        {
            Singleton<WindowManager>.Get.Push<ProfileWindow>().Start(id);
            var c = Find<ProfileWindowConnector>();
            // The profile fills in only after its data arrives, so the loading panel is waited out
            // first.
            GameRun.StepUntil(() => !c.loadingPanel.activeSelf);
            Assert.True(c.avatar.sprite != null && c.avatar.sprite != GlobalManager.instance.spriteController.defaultAvatar);
            Assert.Equal(id == 1001 ? "Angler 0 trophies 0.0% None, 0.00 kg, 0.00 points True" : "Angler 3 880 trophies 35.0% Pike, 3.50 kg, 50.00 points False",
                string.Join(" ", c.playerName.text, c.trophies.text, c.winPercentage.text, c.bestCatch.text, c.coinBalance.gameObject.activeSelf));
            c.closeButton.OnPointerClick(null);
            GameRun.Step();
            Assert.IsType<MainScreenWindow>(GameRun.Current);
        }
    }

    [Fact]
    public void OwnNameOpensTheNameChangeWhileOneIsLeft()
    {
        using var run = new GameRun();
        Singleton<WindowManager>.Get.Push<ProfileWindow>().Start(1001);
        var name = Find<ProfileWindowConnector>().playerName.GetComponent<UnityEngine.UI.Button>();
        name.OnPointerClick(null);
        Find<ChangeNamePopupConnector>().closeButton.OnPointerClick(null);
        GameRun.Step();
        Assert.IsType<ProfileWindow>(GameRun.Current);
        name.OnPointerClick(null);
        var c = Find<ChangeNamePopupConnector>();
        // A name of one space is shown as invalid at once, with the invalid sprite and colour.
        c.input.text = " ";
        Assert.True(c.invalidNameText.gameObject.activeSelf && c.textFieldBackground.sprite == c.invalidSprite && c.nameText.color == c.invalidColor);
        c.input.text = "Angler 1";
        Assert.True(!c.invalidNameText.gameObject.activeSelf && c.textFieldBackground.sprite == c.validNameSprite && c.nameText.color == c.validColor);
        // "Angler 1" passes the local check, but after confirming, the window shows the invalid
        // text again.
        c.confirmButton.OnPointerClick(null);
        GameRun.StepUntil(() => c.invalidNameText.gameObject.activeSelf);
        c.input.text = "Pike";
        c.confirmButton.OnPointerClick(null);
        GameRun.StepUntil(() => GameRun.Current is ProfileWindow);
        // The accepted name "Pike" leaves changeNameLeft at 0, so the next click on the name no
        // longer opens the popup.
        Assert.Equal("Pike 0", Player.Get.playerName + " " + Player.Get.changeNameLeft);
        name.OnPointerClick(null);
        Assert.IsType<ProfileWindow>(GameRun.Current);
    }
}
