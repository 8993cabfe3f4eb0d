/*
 * Checks how the main screen's bars, views and popups react to clicks and to server state. Each
 * test builds a GameRun that reaches MainScreenWindow, finds connectors in the scene and clicks
 * buttons with a null pointer event. The Click helper clears animator triggers first, so each
 * returned string reflects that one click only. The login tests read the messages the GameServer
 * received and hook Frames.SceneLoaded so that the scene is rebuilt whenever the game reloads it;
 * the hooks are removed in finally because these events are static.
 */
using System.Linq;
using BrarimexCommon.Crosspromo;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainScreenTests
{
    /// <summary>
    /// Returns the first object of type T in the scene, or null when there is none.
    /// </summary>
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    // Clicks, then names the views shown, the background and the triggers raised (top bar Hide, Unhide; glow hide).
    static string Click(Button button)
    {
        // Triggers left set by an earlier click would show up in the result, so the three that are
        // read are reset first.
        Animator top = Find<TopBarConnector>().animator, glow = Find<BottomBarConnector>().selectedAnimator;
        top.ResetTrigger("Hide");
        top.ResetTrigger("Unhide");
        glow.ResetTrigger("Hide");
        button.OnPointerClick(null);
        MainScreenWindow main = MainScreenWindow.Get;
        // The tuple order fixes the order of the names, so "shop H U g" means the shop view is
        // visible, the top bar's Hide and Unhide are set and the glow's Hide is set.
        var all = new (string, bool)[] { ("home", main.HomeScreenView.Visible), ("gear", main.GearScreenView.Visible), ("shop", main.ShopScreenView.Visible),
            ("room", main.RoomSelectionView.Visible), ("ranking", main.RankingWindow.Visible), ("bg", Find<MainScreenConnector>().background.activeSelf),
            ("H", top.GetBool("Hide")), ("U", top.GetBool("Unhide")), ("g", glow.GetBool("Hide")) };
        return string.Join(" ", all.Where(v => v.Item2).Select(v => v.Item1));
    }

    [Fact]
    public void BarAndHomeButtonsSwitchTheViewAndTheBars()
    {
        using (new GameRun())
        {
            var bar = Find<BottomBarConnector>();
            var home = Find<HomeScreenConnector>();
            Assert.Equal("gear H g", Click(bar.gearButton.button));
            // A second click on the same bar button shows the same view and raises no trigger.
            Assert.Equal("gear", Click(bar.gearButton.button));
            Assert.Equal("shop H U g", Click(bar.shopButton.button));
            // The glow moves over frames: its x is still 0 right after the click and 360 after
            // twenty steps of 0.02 seconds.
            Assert.Equal(0, bar.selectedGlow.localPosition.x);
            GameRun.Step(20);
            Assert.Equal(360, bar.selectedGlow.localPosition.x);
            Assert.Equal("home bg U g", Click(bar.homeButton.button));
            Assert.Equal("home bg", Click(bar.homeButton.button));
            Assert.Equal("ranking bg H", Click(home.rankingButton));
            Assert.Equal("home bg U g", Click(bar.homeButton.button));
            // The duel button is an injected instance, so its Button is taken from
            // InjectedInstance; afterwards the glow sits at twice the screen width.
            Assert.Equal("room bg", Click(home.duelButton.InjectedInstance.GetComponent<Button>()));
            Assert.Equal(Screen.width * 2, bar.selectedGlow.localPosition.x);
            // Unselect resets whichever button is current, the gear one here.
            Click(bar.gearButton.button);
            // Resetting the trigger first makes the assertion prove that Unselect itself set it.
            bar.gearButton.animator.ResetTrigger("Unselect");
            BottomBarView.Get.Unselect();
            Assert.True(bar.gearButton.animator.GetBool("Unselect"));
        }
    }

    [Fact]
    public void HomeViewAndTheMainScreenShowTheirState()
    {
        using (var run = new GameRun())
        {
            var home = Find<HomeScreenConnector>();
            CrosspromoController promo = BetterSingleton<CrosspromoController>.get;
            // Start state: ranking button shown, news button hidden, cross-promo icon shown and
            // league arrow disabled.
            Assert.True(home.rankingButton.gameObject.activeSelf && !home.newsButton.gameObject.activeSelf && promo.IsIconShown && !home.leagueArrow.enabled);
            ChestSlot[] slots = home.GetComponentsInChildren<ChestSlot>();
            // Per slot the empty, locked and timer flags are concatenated, so slot 0 is locked,
            // slot 1 is running a timer and slot 2 is empty.
            Assert.Equal(new[] { "FalseTrueFalse", "FalseFalseTrue", "TrueFalseFalse" }, slots.Select(s => s.empty.activeSelf + "" + s.locked.activeSelf + s.timer.gameObject.activeSelf));
            // The init's opening chest: once its time is up the game asks, and the server has it opened.
            run.Server.chestOpens = System.DateTime.UtcNow;
            // One frame with a delta of 30 moves game time past chestOpens; StepUntil then waits
            // for the server's answer to open the chest.
            Frames.Step(30);
            GameRun.StepUntil(() => slots[1].opened.activeSelf && !slots[1].timer.gameObject.activeSelf);
            // With playerPositionDelta at 2, the home view shows arrowDown when it is shown again.
            Singleton<LeaguesManager>.Get.playerPositionDelta = 2;
            var bar = Find<BottomBarConnector>();
            Click(bar.shopButton.button);
            // Leaving home hides the cross-promo icon, and returning shows it again.
            Assert.False(promo.IsIconShown);
            Click(bar.homeButton.button);
            Assert.True(home.leagueArrow.enabled && home.leagueArrow.sprite == home.arrowDown && promo.IsIconShown);
            // Back on the main screen the player is asked for, and the bars stay shown.
            run.Server.player.Gold = 900;
            Singleton<WindowManager>.Get.Push<AccountConflictPopup>();
            Singleton<WindowManager>.Get.Pop();
            GameRun.StepUntil(() => Find<TopBarConnector>().softCurrency.text == "900" && run.Received<PlayerRequest>() != null);
            // Both bars are hidden first, so the assertion shows that after one step the bars are
            // visible again and no connector for the popup exists.
            TopBarView.Get.Visible = BottomBarView.Get.Visible = false;
            Singleton<OpponentConnectionLost>.Get.ShowPopup("Rival");
            GameRun.Step();
            Assert.True(TopBarView.Get.Visible && BottomBarView.Get.Visible && Find<OpponentConnectionLostConnector>() == null);
        }
    }

    /// <summary>
    /// Spaces around the typed id are dropped; a blank entry leads to auth-1001.
    /// </summary>
    [Theory]
    [InlineData(" auth-77 ", "auth-77")]
    [InlineData("  ", "auth-1001")]
    public void ServerPickerOpensTheLoginOnTheChosenEntry(string typed, string loginId)
    {
        using (var run = new GameRun())
        {
            // Start is called right after Push so the picker builds its seven options at once.
            Singleton<WindowManager>.Get.Push<SelectServerWindow>().Start();
            var picker = Find<SelectServerConnector>();
            ServerOption[] options = picker.content.GetComponentsInChildren<ServerOption>();
            Assert.True(options.Length == 7 && !Singleton<TutorialManager>.Get.ftueEnabled);
            picker.ftueEnabled.OnPointerClick(null);
            Assert.True(Singleton<TutorialManager>.Get.ftueEnabled);
            picker.playerIdInput.text = typed;
            options[1].button.OnPointerClick(null);
            Assert.True(PlayerPrefs.GetString(Constants.AUTH_ID) == loginId && GameRun.Current is LoginWindow);
            // Two LoginRequests are expected: the one that brought the run to the main screen and
            // the one from the login window opened here.
            GameRun.StepUntil(() => run.All<LoginRequest>().Count() == 2);
            Assert.Equal(loginId, run.Received<LoginRequest>().Id);
            // Resetting the prefs removes the stored auth id.
            picker.resetPlayerPrefsButton.OnPointerClick(null);
            Assert.False(PlayerPrefs.HasKey(Constants.AUTH_ID));
        }
    }

    // The server has the sign-in stand-in's Google player linked to another account, or to none.
    [Theory]
    [InlineData(null)]
    [InlineData("no")]
    [InlineData("yes")]
    public void SocialLoginOfAnotherAccountAsksWhetherToSwitch(string answer)
    {
        string errors = "";
        // Only exception-level messages are collected, so the yes path can assert that the reload
        // logged no exception.
        LogCallback log = (text, stack, type) => errors += type == LogType.Exception ? text : "";
        // The account switch reloads the scene; this rebuilds it through Host on each SceneLoaded.
        System.Action rebuild = () => Host.BuildScene();
        // With an answer given, setup links the sign-in's Google user id to player auth-2002
        // before the scene is built, so the conflict comes up during the first login.
        using (var run = new GameRun(setup: s => { if (answer != null) s.linkedAccounts[PlayGamesPlatform.Instance.GetUserId()] = s.players["auth-2002"]; }))
            try
            {
                // The handlers are attached after the GameRun constructor, which has already
                // waited for the main screen.
                Application.logMessageReceived += log;
                Frames.SceneLoaded += rebuild;
                if (answer != null)
                {
                    GameRun.StepUntil(() => GameRun.Current is AccountConflictPopup);
                    var popup = Find<AccountConflictPopupConnector>();
                    Assert.Contains("Rival", popup.textInfo.text);
                    (answer == "yes" ? popup.yesButton : popup.noButton).OnPointerClick(null);
                }
                if (answer == "yes")
                {
                    // The count of link requests so far lets the wait below notice only a new one.
                    int asked = run.All<GpgLinkedAccountInfoRequest>().Length;
                    Assert.Equal("auth-2002", PlayerPrefs.GetString(Constants.AUTH_ID));
                    // Switching first tears down the main screen and both bars and sends
                    // Disconnect, then a new main screen comes up as player 2002.
                    GameRun.StepUntil(() => MainScreenWindow.instance == null);
                    Assert.True(run.Received<Disconnect>() != null && TopBarView.instance == null && BottomBarView.instance == null);
                    GameRun.StepUntil(() => GameRun.Current is MainScreenWindow);
                    Assert.Equal(2002, Singleton<Player>.Get.playerID);
                    // The new account's link is asked for and answered, and no conflict comes back.
                    GameRun.StepUntil(() => run.All<GpgLinkedAccountInfoRequest>().Length > asked);
                    bool got = false;
                    // A ServerTimeRequest round trip and five more frames give the answer to the
                    // new link request time to be handled before the absence of a conflict popup
                    // is checked.
                    ConnectionHandler.Get.SendRequest<ServerTimeResponse>(new ServerTimeRequest(), r => got = true);
                    GameRun.StepUntil(() => got);
                    GameRun.Step(5);
                    Assert.True(GameRun.Current is MainScreenWindow && Find<AccountConflictPopupConnector>() == null);
                    Assert.Equal("", errors);
                    return;
                }
                // With no link, or with the answer no, the game stays on the main screen and links
                // the Google account to the current auth-1001.
                Assert.IsType<MainScreenWindow>(GameRun.Current);
                Assert.Equal("auth-1001", run.WaitReceived<AccountLinkRequest>().AuthId);
            }
            finally { Application.logMessageReceived -= log; Frames.SceneLoaded -= rebuild; }
    }
}
