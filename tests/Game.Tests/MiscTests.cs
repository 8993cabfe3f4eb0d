/*
 * Covers the language cache and switching, tutorial updates, load and frame-rate stats, sound
 * sources, server time logging and field copying between objects and messages. Several tests
 * change process-wide state (UI culture, L's cached language, log and scene-loaded handlers) and
 * put it back in finally blocks, since all tests share one process and run one at a time. Messages
 * the game sends are read back from the GameServer through the GameRun.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiscTests
{
    // Drops L's cached language, as a fresh process starts without one.
    static void Forget() => typeof(L).GetField("currentLang", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

    [Fact]
    public void LangIsCachedSavedOrSystemAndLocFallsBack()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        using (new GameRun())
            try
            {
                // With the cache dropped, the saved "fr" is used rather than the de-DE culture,
                // and room_win comes back as "Win".
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                Forget();
                PlayerPrefs.SetString("currentLang", "fr");
                Assert.Equal("Win", L.Loc("room_win"));
                // Deleting the prefs does not change a language that is already cached.
                PlayerPrefs.DeleteAll();
                Assert.Equal("fr", L.Get.CurrentLang());
                // With no cache and no saved value, the de-DE culture gives German: arguments are
                // filled in, room_gear_spinning comes back as English text and an unknown key
                // gives "???".
                Forget();
                Assert.Equal("Fischgrund 3|Spinning gear|???", L.Loc("room_no", "fishery_no", "3") + "|" + L.Loc("room_gear_spinning") + "|" + L.Loc("none"));
                var text = new GameObject().AddComponent<Text>();
                text.text = "room_win";
                // A Lockit on a Text holding a key replaces it on the next frame with the
                // translation in upper case.
                text.gameObject.AddComponent<Lockit>().upperCase = true;
                GameRun.Step();
                Assert.Equal("SIEG", text.text);
            }
            finally { CultureInfo.CurrentUICulture = culture; Forget(); }
    }

    [Fact]
    public void PickingALanguageReloadsInIt()
    {
        System.Action rebuild = () => Host.BuildScene();
        string errors = "";
        LogCallback log = (text, stack, type) => errors += type == LogType.Exception ? text : "";
        using (var run = new GameRun())
            try
            {
                Forget();
                MainScreenWindow.Get.HomeScreenView.OnButtonClick();
                Object.FindObjectOfType<HomeScreenConnector>().rankingButton.OnPointerClick(null);
                // Waiting for seven ranking elements makes sure the ranking has loaded before the
                // language changes.
                GameRun.StepUntil(() => Object.FindObjectsOfType<RankingElement>().Length == 7);
                WindowManager windows = Singleton<WindowManager>.Get;
                var closed = windows.Push<ChangeLangWindow>();
                closed.Start();
                Object.FindObjectOfType<ChangeLangConnector>().closeBtn.OnPointerClick(null);
                // Closing the language window leaves MainScreenWindow current and the closed
                // window invisible.
                Assert.True(windows.Current() is MainScreenWindow && !closed.Visible);
                windows.Push<ChangeLangWindow>().Start();
                var popup = Object.FindObjectOfType<ChangeLangConnector>();
                LangButton[] langs = popup.grid.GetComponentsInChildren<LangButton>();
                // The current language, en here, has a non-interactable button and the selected
                // frame; de is the only one that can be picked.
                Assert.Equal("en False True|de True False", string.Join("|", langs.Select(b => b.lang + " " + b.button.interactable + " " + (b.frame.sprite == popup.selectedLanguageSprite))));
                // The handlers are attached only now, so only the reload is watched for
                // exceptions.
                Frames.SceneLoaded += rebuild;
                Application.logMessageReceived += log;
                // Picking de saves it, disconnects, destroys the main screen and builds it again,
                // after which texts are German.
                langs[1].button.OnPointerClick(null);
                Assert.Equal("de", PlayerPrefs.GetString("currentLang"));
                run.WaitReceived<Disconnect>();
                GameRun.StepUntil(() => MainScreenWindow.instance == null);
                GameRun.StepUntil(() => GameRun.Current is MainScreenWindow);
                Assert.Equal("SPIELEN", L.Loc("button_play"));
                MainScreenWindow.Get.HomeScreenView.OnButtonClick();
                Object.FindObjectOfType<HomeScreenConnector>().rankingButton.OnPointerClick(null);
                GameRun.StepUntil(() => Object.FindObjectsOfType<RankingElement>().Length == 7);
                // Room fishery names loaded after the reload use the German text.
                Assert.Equal("Fischgrund 1|Fischgrund -1|Fischgrund 2", string.Join("|", Object.FindObjectsOfType<RoomViewConnector>().Select(c => c.fisheryName.text)));
                Assert.Equal("", errors);
            }
            finally { Frames.SceneLoaded -= rebuild; Application.logMessageReceived -= log; Forget(); }
    }

    [Fact]
    public void TutorialEndsOnTheLastStepOnly()
    {
        using (var run = new GameRun())
        {
            TutorialManager tutorial = Singleton<TutorialManager>.Get;
            // An UnlocksUpdate pushed by the server starts the tutorial.
            run.Server.Push(new UnlocksUpdate());
            GameRun.StepUntil(() => tutorial.IsTutorial);
            // A middle step is sent with IsLastStep false, and the tutorial keeps running.
            tutorial.SendTutorialUpdate(TutorialModule.FISHERY, (TutorialStep)1);
            Assert.False(run.WaitReceived<TutorialUpdate>().IsLastStep || !tutorial.IsTutorial);
            // IsTutorial follows ftueEnabled.
            tutorial.ftueEnabled = false;
            Assert.False(tutorial.IsTutorial);
            tutorial.ftueEnabled = true;
            // FINISH_TUTORIAL ends the tutorial at once, before the update reaches the server; it
            // is sent as the last step, with module and step as names and version 1.
            tutorial.SendTutorialUpdate(TutorialModule.FISHERY, TutorialStep.FINISH_TUTORIAL);
            Assert.False(tutorial.IsTutorial);
            GameRun.StepUntil(() => run.Received<TutorialUpdate>().IsLastStep);
            Assert.Equal(new TutorialUpdate { ModuleName = "FISHERY", StepName = "FINISH_TUTORIAL", Version = 1, IsLastStep = true }, run.Received<TutorialUpdate>());
        }
    }

    [Fact]
    public void LoadTimesAndFrameRatesAreSent()
    {
        // GameRun(false) stops before the main screen, so the load from picking a server up to the
        // main screen is measured.
        using (var run = new GameRun(false))
        {
            GameRun.Step();
            Singleton<WindowManager>.Get.Push<SelectServerWindow>().Start();
            // FindObjectOfType picks one option, which is all this test needs.
            Object.FindObjectOfType<ServerOption>().button.OnPointerClick(null);
            GameRun.StepUntil(() => GameRun.Current is MainScreenWindow);
            Assert.True(run.WaitReceived<PerfTest>().Subject == "game_load_time" && run.Received<PerfTest>().Score > 0);
            StatsManager stats = Singleton<StatsManager>.Get;
            stats.BeginFPS("fps");
            stats.Begin("load");
            GameRun.Step(50);
            stats.End("load");
            // The second End of "load" sends nothing new, so exactly two PerfTests follow the load
            // time: 50 frames of 0.02 seconds give a load of 1.0 seconds and 50 frames per second.
            stats.End("load");
            stats.EndFPS("fps");
            GameRun.StepUntil(() => run.Received<PerfTest>().Subject == "fps");
            Assert.Equal(new[] { 1.0, 50 }, run.All<PerfTest>().Skip(1).Select(p => System.Math.Round(p.Score, 3)));
        }
    }

    [Fact]
    public void SoundTakesAnIdleSourceAndNeverLayersAClip()
    {
        using (new GameRun())
        {
            SoundManager sound = GlobalManager.instance.soundManager;
            var a = new SoundManager.MangoSound { clip = Resources.Load<AudioClip>("a"), volume = 0.5f };
            AudioClip b = Resources.Load<AudioClip>("b");
            // Playing a twice takes only one source, while four plays of b fill the three
            // remaining sources.
            sound.PlaySingle(a);
            sound.PlaySingle(a);
            for (int i = 0; i < 4; i++) sound.PlaySingle(b);
            Assert.Equal(new[] { a.clip, b, b, b }, sound.sources.Select(s => s.isPlaying ? s.clip : null));
            // The source takes its volume from the MangoSound.
            Assert.Equal(0.5f, sound.sources[0].volume);
            // After b is stopped, the button click sound takes source 1, the first free one.
            sound.StopSound(b);
            GameRun.Step();
            Object.FindObjectOfType<BottomBarConnector>().shopButton.button.OnPointerClick(null);
            Assert.True(sound.sources[1].isPlaying && sound.sources[1].clip == sound.buttonClick.clip);
            Assert.True(sound.musicSource.isPlaying && sound.musicSource.clip == sound.mainScreenMusic.clip);
            // With the current window hidden and the sound pref set to 0, SetSoundMuted stops the
            // music and mutes every source.
            GameRun.Current.Visible = false;
            PlayerPrefs.SetInt(SoundManager.soundEnabledPlayerPrefsKey, 0);
            sound.SetSoundMuted();
            Assert.True(!sound.musicSource.isPlaying && sound.musicSource.mute && sound.sources.All(s => s.mute));
        }
    }

    [Fact]
    public void TestTimeLogsTheServerTime()
    {
        var logs = new List<string>();
        LogCallback log = (text, _, _) => logs.Add(text);
        using (new GameRun())
            try
            {
                Application.logMessageReceived += log;
                var test = new GameObject().AddComponent<TestTime>();
                // Runs TestTime's single non-public instance method marked ContextMenu, as the
                // editor menu would.
                test.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Single(m => m.IsDefined(typeof(ContextMenu))).Invoke(test, null);
                GameRun.StepUntil(() => logs.Any(l => long.TryParse(l, out _)));
                int i = logs.FindIndex(l => long.TryParse(l, out _));
                // The local ticks are the last word of the line containing ", ticks: "; the next
                // lines after the server ticks are their difference as a TimeSpan and a span under
                // 1e8 ticks, that is ten seconds.
                long local = long.Parse(logs.Single(l => l.Contains(", ticks: ")).Split(' ').Last());
                Assert.Equal(new System.TimeSpan(long.Parse(logs[i]) - local).ToString(), logs[i + 1]);
                Assert.InRange(System.TimeSpan.Parse(logs[i + 2]).Ticks, 0, 1e8);
            }
            finally { Application.logMessageReceived -= log; }
    }

    /// <summary>
    /// Name and Gold match PlayerMessage properties; online has no counterpart.
    /// </summary>
    class PlayerInfo : MsgConvertable<PlayerMessage> { public string Name; public int Gold; public bool online; }

    [Fact]
    public void MsgConvertableCopiesSameNames()
    {
        var info = new PlayerInfo();
        // Id is set on the message, but PlayerInfo has no Id field, so toMsg leaves it at its
        // default.
        info.fromMsg(new PlayerMessage { Name = "Angler", Gold = 5, Id = 9 });
        Assert.Equal(new PlayerMessage { Name = "Angler", Gold = 5 }, info.toMsg());
    }
}
