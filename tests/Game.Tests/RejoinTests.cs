/*
 * Checks that rejoining a running match restores the HUD and puts the opponent's rod line, lure
 * and fish in place. The same file also checks asset bundle reference counts and the shooting hold
 * button. Rejoin starts a run whose server the given setup prepares and waits for the game HUD. It
 * then asserts what every rejoin restores: hidden main screen and bars, a first-person camera, and
 * the HUD texts, button counts, silhouettes, room id and music, joined into one string.
 */
using System;
using AssetBundles;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using Xunit;
using static AssetBundles.AssetBundleManager;

public class RejoinTests
{
    static Minigame M => Singleton<Minigame>.Get;

    /// <summary>A start that rejoins the server's match, checked for what every rejoin restores.</summary>
    static GameRun Rejoin(Action<GameServer> setup)
    {
        var run = new GameRun(false, setup: setup);
        GameRun.StepUntil(() => GameRun.Current is GameHudWindow);
        var hud = ((GameHudWindow)GameRun.Current).connector;
        Assert.False(MainScreenWindow.Get.Visible || TopBarView.Get.Visible || BottomBarView.Get.Visible);
        // Three steps let the camera settle before its position is compared.
        GameRun.Step(3);
        Assert.True(M.cameraAC.firstPersonPoint.position == M.cameraAC.transform.position);
        Assert.Equal("Rival 1 45 1 1 2 7002 River", string.Join(" ", hud.enemyName.text, hud.roundText.text, hud.timerText.text, hud.powerplayButtons.childCount,
            hud.enemyPowerplayButtons.childCount, M.fishSilhouettes.FindAll(s => s.gameObject.activeSelf).Count, Singleton<RoomState>.Get.CurrentRoomId,
            GlobalManager.instance.soundManager.musicSource.clip.name));
        return run;
    }

    [Fact]
    public void AfterARoundLeftRunningAFishingOpponentsLineWaits()
    {
        MatchRejoin left = null;
        using (var first = new GameRun())
        {
            Singleton<RoomState>.Get.JoinRoom(2);
            GameRun.StepUntil(() => Singleton<RoomState>.Get.InRoom);
            Singleton<RoomState>.Get.JoinRound();
            // The first run joins room 2 and its round, and keeps the server's rejoin record once
            // one exists. That record is then given to a fresh run as its starting state.
            GameRun.StepUntil(() => (left = first.Server.rejoin) != null);
        }
        using (Rejoin(s => s.rejoin = left))
        {
            Vector3 target = M.enemyRodLineAC.ThrowTargetPosition;
            Assert.True(M.enemyRodLineAC.state == RodLineAnimationController.LineState.WAIT_FOR_FIGHTING && target == M.enemyRodLineAC.lineEnd.position);
            // The opponent's throw target must lie within x 0 to 10 and z 0 to 6.
            Assert.True(target.x >= 0 && target.x <= 10 && target.z >= 0 && target.z <= 6);
        }
    }

    [Fact]
    public void AFightingOpponentsLineFollowsTheLureToItsFish()
    {
        using (Rejoin(s => s.rejoin = s.RunningRound(2, (int)Phase.CATCH)))
        {
            GameRun.StepUntil(() => M.enemyFishAC != null);
            GameRun.Step();
            var line = M.enemyRodLineAC;
            Vector3 target = line.ThrowTargetPosition;
            // In the catch phase, the line must be fighting and in the water, with the opponent's
            // progress restored to 0.25.
            Assert.True(line.state == RodLineAnimationController.LineState.FIGHTING && line.lineInWater && M.lastEnemyProgress == 0.25f);
            Assert.True(M.enemyLureAC.transform.position == target && line.lineEnd.position == target && M.enemyFishAC.transform.position == target);
            Assert.True(M.fisheryAC.fishEnemyReelInTransform.position == M.enemyFishAC.reelInPosition);
        }
    }

    [Fact]
    public void BundlesAreCountedAndTheLastReleaseUnloads()
    {
        using (new GameRun())
        {
            // Loading "lake" twice returns the same bundle. The first unload leaves it loaded, so
            // the asset still loads, and only the second unload leaves LoadAsset returning null.
            LoadedAssetBundle lake = LoadAssetBundle("lake");
            Assert.Same(lake, LoadAssetBundle("lake"));
            UnloadAssetBundle("lake");
            Assert.NotNull(lake.m_AssetBundle.LoadAsset<GameObject>("Pike"));
            UnloadAssetBundle("lake");
            Assert.Null(lake.m_AssetBundle.LoadAsset<GameObject>("Pike"));
            // A bundle name the manager cannot load gives null.
            Assert.Null(LoadAssetBundle("sea"));

            LoadedAssetBundle river = LoadAssetBundle("river");
            // The pending async load holds a second reference on "river", and it must be released
            // once the load is done, leaving one.
            var load = LoadAssetAsync("river", "Perch", typeof(GameObject));
            Assert.Equal(2, river.m_ReferencedCount);
            GameRun.StepUntil(load.IsDone);
            Assert.Equal(("Perch", 1), (load.GetAsset<GameObject>().name, river.m_ReferencedCount));
        }
    }

    [Fact]
    public void HoldButtonOnlyOnShootingWindowsAndBeforeTheCast()
    {
        using (new GameRun())
        {
            Singleton<WindowManager>.Get.Push<Game.Shooting.ShootingGameWindow>();
            var button = UnityEngine.Object.FindObjectOfType<ShootingHoldButton>();
            var animator = button.GetComponent<Animator>();
            // Joins the child's active state, the animator's enabled flag and the CanvasGroup's
            // blocksRaycasts, so one string checks all three.
            Func<string> shown = () => button.transform.GetChild(0).gameObject.activeSelf + " " + animator.enabled + " " + button.GetComponent<CanvasGroup>().blocksRaycasts;
            Singleton<WindowManager>.Get.Push<TutorialGameRulesPopup>();
            GameRun.Step();
            // With a tutorial popup over the shooting window, the button is hidden, not animated
            // and takes no touches.
            Assert.Equal("False False False", shown());
            Singleton<WindowManager>.Get.Pop();
            GameRun.Step();
            Assert.Equal("True True True True", shown() + " " + animator.GetBool("Hide"));

            // Pressing in the MENU phase leaves the phase alone; only from PRECAST does a press
            // move it to TARGETING.
            button.OnPointerDown(null);
            Assert.Equal(Minigame.EPhase.MENU, M.currentPhase);
            M.currentPhase = Minigame.EPhase.PRECAST;
            button.OnPointerDown(null);
            Assert.Equal(Minigame.EPhase.TARGETING, M.currentPhase);
        }
    }
}
