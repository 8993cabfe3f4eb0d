/*
 * Checks the fishery room cards, the play path through powerplay selection and matchmaking, round
 * readiness and the opponent-pause popup, and the order rules for RoomState's join and leave
 * requests. Cards opens the home view and returns the card connectors, which the tests index as
 * fisheries 1, -1 and 2. Pause pushes a pause from "Rival" and waits for the connection-lost
 * popup. S and W are shortcuts to the shared room state and window manager.
 */
using System;
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
    /// <summary>
    /// Gives the first active object of type T, or null, which is how the tests see whether a popup
    /// is open.
    /// </summary>
    static T F<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    static RoomState S => Singleton<RoomState>.Get;
    static WindowManager W => Singleton<WindowManager>.Get;
    static string Texts(params Text[] texts) => string.Join("|", texts.Select(t => t.text));

    static RoomViewConnector[] Cards()
    {
        MainScreenWindow.Get.HomeScreenView.OnButtonClick();
        return UnityEngine.Object.FindObjectsOfType<RoomViewConnector>();
    }

    static void Click(Button button) => button.OnPointerClick(null);

    static void Pause(GameRun run)
    {
        run.Server.Push(new MatchPaused { IsPaused = true, PlayerName = "Rival" });
        GameRun.StepUntil(() => F<OpponentConnectionLostConnector>() != null);
    }

    [Fact]
    public void CardsScrollDetailsAndRefreshClamped()
    {
        using (var run = new GameRun())
        {
            var c = Cards();
            Assert.Equal("Fishery 1|Baitcasting gear|30/300|Win 20|Loss 10|Prize 100|Entry fee 50|Fishery -1|Wind power 12|Fishery 2|300 more trophies|to unlock",
                Texts(c[0].fisheryName, c[0].geartext, c[0].progressText, c[0].winTrophiesText, c[0].lossTrophiesText, c[0].prizeText, c[0].entryFeeText,
                c[1].fisheryName, c[1].windPower, c[2].fisheryName, c[2].winMore, c[2].toUnlock));
            // The third card is locked: it is greyed out, its play button is off, and it shows how
            // many trophies are still needed.
            Assert.True(c[2].greyBlend.activeSelf && !c[2].playButton.interactable);

            var scroll = F<SnappingScroll>().scroll;
            Assert.Equal(0f, scroll.horizontalNormalizedPosition);
            // A scroll left at 0.4 must snap to 0.5 within 60 steps and bring the third card's
            // Blend to 1.
            scroll.horizontalNormalizedPosition = 0.4f;
            GameRun.Step(60);
            Assert.Equal(0.5f, scroll.horizontalNormalizedPosition, 2);
            Assert.Equal(1f, c[2].GetComponent<Animator>().GetFloat("Blend"), 2);

            Click(c[0].GetComponentsInChildren<Button>().First(b => b.name == "Info"));
            Assert.Equal(1, F<BarrelScrollVertical>().scroll.content.childCount);
            Click(F<RoomDetailsConnector>().closeButton);
            Assert.IsType<MainScreenWindow>(GameRun.Current);

            // 330 trophies in room 1 show as "300/300" with "Win 0", and 5 in room -1 show as
            // "Loss 5". CurrentFisheryId 2 unlocks the third card.
            run.Server.Push(new UnlocksUpdate { CurrentFisheryId = 2, TutorialFinished = true,
                RoomTrophies = { new UnlocksUpdate.Types.RoomTrophies { RoomId = 1, Trophies = 330 }, new UnlocksUpdate.Types.RoomTrophies { RoomId = -1, Trophies = 5 } } });
            GameRun.StepUntil(() => c[2].playButton.interactable);
            Assert.Equal("300/300|Win 0|Loss 10|Loss 5", Texts(c[0].progressText, c[0].winTrophiesText, c[0].lossTrophiesText, c[1].lossTrophiesText));

            var icon = new GameObject().AddComponent<UnlockIcon>();
            icon.gearIcon = icon.gameObject.AddComponent<Image>();
            icon.gearName = new GameObject().AddComponent<Text>();
            GearModel gear = Singleton<Model>.Get.gear[1];
            icon.Fill(gear);
            // The icon's sprite name must be the last path segment of the gear's icon string, and
            // the label the gear's name in upper case.
            Assert.EndsWith("/" + icon.gearIcon.sprite.name, gear.icon);
            Assert.Equal(gear.name.ToUpper(), icon.gearName.text);
        }
    }

    [Fact]
    public void PlayOpensPowerplaysOrMatchmaking()
    {
        using (var run = new GameRun())
        {
            var card = Cards()[0];
            Click(card.playButton);
            var pick = F<PowerPlaySelectionConnector>();
            foreach (var toggle in pick.container.GetComponentsInChildren<Toggle>()) toggle.isOn = true;
            Click(pick.playButton);
            // Every toggle is switched on, yet only ids 1, 4 and 5 end up selected.
            Assert.Equal(new[] { 1, 4, 5 }, Singleton<Minigame>.Get.selectedPowerplays);

            var m = F<MatchmakingConnector>();
            GameRun.StepUntil(() => m.opponentName.text == "Rival");
            float shown = Time.time;
            GameRun.StepUntil(() => S.IsJoinPending());
            // From the opponent's name appearing to the join becoming pending must take 3.75 to
            // 3.85 s.
            Assert.InRange(Time.time - shown, 3.75f, 3.85f);
            Assert.Equal(m.coinEnd.position, m.coinStart2.position);
            Assert.Equal("Angler|50|120|100", Texts(m.playerName, m.playerCoinsText, m.opponentTrophies, m.coinsSumText));
            Assert.Equal((1L, 2), (S.CurrentRoomId, S.playersNum));
            GameRun.StepUntil(() => Singleton<Player>.Get.softCurrency == 450);
            Click(m.backButton);
            Assert.IsType<MainScreenWindow>(GameRun.Current);
            run.WaitReceived<LeaveRoomRequest>();

            // With the Powerplays feature off, play goes straight to matchmaking without the
            // selection.
            GlobalManager.instance.features.Powerplays = false;
            Click(card.playButton);
            Assert.IsType<MatchmakingWindow>(GameRun.Current);
            Click(F<MatchmakingConnector>().backButton);
            // Leaving matchmaking a second time must send a second LeaveRoomRequest and leave the
            // player out of any room.
            GameRun.StepUntil(() => run.All<LeaveRoomRequest>().Length == 2);
            Assert.False(S.InRoom);

            // The tutorial keeps its blend while on top and takes it away when popped.
            W.Push<AccountConflictPopup>();
            W.Push<TutorialGameRulesPopup>().Start();
            CanvasGroup blend = GameObject.Find("Blend(Clone)").GetComponent<CanvasGroup>();
            Assert.Equal(1, blend.alpha);
            Click(F<TutorialGameRulesPopupConnector>().continueButton);
            Assert.Equal(0, blend.alpha);
            W.Pop();
            Assert.IsType<MainScreenWindow>(GameRun.Current);
        }
    }

    [Fact]
    public void RoundReadyAndPauseCountdown()
    {
        using (var run = new GameRun())
        {
            W.Push<MatchmakingWindow>().Start(1);
            GameRun.StepUntil(() => run.Server.rejoin != null);
            S.PlayerReady();
            GameRun.StepUntil(() => S.opponentReady);
            run.Server.Push(new EndRoundMessage());
            // Ending the round clears the opponent's ready flag that PlayerReady's round had set.
            GameRun.StepUntil(() => !S.opponentReady);

            Pause(run);
            var popup = F<OpponentConnectionLostConnector>();
            GameRun.StepUntil(() => popup.timer.text != "");
            Assert.Equal("Rival", popup.playerName.text);
            // The countdown must start at 28 to 30.
            Assert.InRange(int.Parse(popup.timer.text), 28, 30);
            run.Server.Push(new MatchPaused());
            // A MatchPaused with its default fields ends the pause, and the popup is destroyed,
            // which Unity's == null then reports.
            GameRun.StepUntil(() => popup == null);
            Pause(run);
            // Counted at 0.02 s a step, 1450 steps are 29 s, when the popup must still be shown,
            // and 100 more reach 31 s, when it must be gone.
            GameRun.Step(1450);
            Assert.NotNull(F<OpponentConnectionLostConnector>());
            GameRun.Step(100);
            Assert.Null(F<OpponentConnectionLostConnector>());
        }
    }

    [Fact]
    public void RequestOrderRules()
    {
        using (var run = new GameRun())
        {
            W.Push<MatchmakingWindow>();
            S.JoinRoom(1);
            // A second join while the first is pending throws.
            Assert.Throws<Exception>(() => S.JoinRoom(2));
            GameRun.StepUntil(() => S.InRoom);

            S.LeaveRoom();
            // Joining 2 and then -1 leaves the player in room -1.
            S.JoinRoom(2);
            S.JoinRoom(-1);
            GameRun.StepUntil(() => S.InRoom);
            Assert.Equal(-1L, S.CurrentRoomId);

            bool roundJoined = false;
            Singleton<ConnectionHandler>.Get.RegisterResponseCallback<JoinRoundResponse>(r => roundJoined = true, run);
            // A LeaveRoom right after JoinRound still lets the round's response arrive.
            S.JoinRound();
            S.LeaveRoom();
            GameRun.StepUntil(() => roundJoined);
            S.JoinRoom(2);
            S.LeaveRoom();
            GameRun.StepUntil(() => !S.InRoom);
            // Neither join of room 2 was ever sent, because a later request superseded each one
            // first.
            Assert.DoesNotContain(run.All<JoinRoomRequest>(), r => r.Id == 2);

            string log = "";
            LogCallback onLog = (text, stack, type) => log += text;
            Application.logMessageReceived += onLog;
            // With an unrequested LeaveRoomResponse pushed first, the next join must still log
            // "Request sent" and get into the room.
            run.Server.Push(new LeaveRoomResponse());
            S.JoinRoom(1);
            GameRun.StepUntil(() => S.InRoom);
            Application.logMessageReceived -= onLog;
            Assert.Contains("Request sent", log);

            Pause(run);
            // Kicking out the opponent's id closes the pause popup while the player stays in the
            // room.
            run.Server.Push(new KickedOut { PlayerId = 2002 });
            GameRun.StepUntil(() => F<OpponentConnectionLostConnector>() == null);
            Assert.True(S.InRoom);
        }
    }
}
