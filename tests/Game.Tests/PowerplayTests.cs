/*
 * Checks that each powerplay shows its effect, ends on time, and cancels or is cancelled by
 * others, for both the player's uses and the opponent's. Rejoined builds a rejoined match in which
 * both sides hold ids 1, 4, 5, 7, 10 and 11, and steps until the opponent is reeling. Use clicks
 * the player's HUD button, and OpponentUses pushes the server message. Both go through Await,
 * which returns only once the game has handled the matching message. Effect then reads the visible
 * signs of one powerplay, and the tests compare it with the manager's active lists as steps pass.
 */
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PowerplayTests
{
    static PowerPlayManager Manager => GlobalManager.instance.powerPlayManager;
    static GameHudWindow Window => GlobalManager.instance.GameHUD;
    static GameHudConnector Hud => Window.connector;
    /// <summary>
    /// Shortcut to the shared Singleton instance, for game systems not reached through
    /// GlobalManager.
    /// </summary>
    static T Get<T>() where T : new() => Singleton<T>.Get;

    // A match rejoined with every powerplay on both sides, the opponent reeling.
    static GameRun Rejoined()
    {
        int[] all = { 1, 4, 5, 7, 10, 11 };
        var run = new GameRun(false, setup: s => s.rejoin = new MatchRejoin
        {
            RoomId = 1, SelectedPowerplays = { all }, RoomInfo = new RoomInfoResponse { Players = { new RoomPlayerMessage { Id = 2002 } } },
            OpponentInfo = new OpponentInfoResponse { Rod = new GearPiece(), Reel = new GearPiece(), State = (int)Phase.FIGHT, Fish = new Fish { FishId = 1 } },
            FisheryInit = new FisheryInit { EnemyPowerplays = { all }, Fishes = { new SpawnedFish() } }
        });
        GameRun.StepUntil(() => Get<Minigame>().IsOpponentReeling);
        foreach (var silhouette in Get<Minigame>().fishSilhouettes) silhouette.visibleTime = 0f;
        return run;
    }

    // Steps until the game has handled the next T after send.
    static void Await<T>(GameRun run, System.Action send) where T : Google.Protobuf.IMessage
    {
        bool handled = false;
        // The callback is registered under run, so UnregisterAllCallbacks(run) removes it again
        // and the next Await starts clean. It is registered before send so that a reply handled at
        // once is not missed.
        Get<ConnectionHandler>().RegisterResponseCallback<T>(m => handled = true, run);
        send();
        GameRun.StepUntil(() => handled);
        Get<ConnectionHandler>().UnregisterAllCallbacks(run);
        // One more step after the handler fired lets whatever the message started run a frame
        // before the caller asserts.
        GameRun.Step();
    }

    static void Use(GameRun run, int id) => Await<PowerplayUse>(run, () => Window.GetPowerplayButton(id).button.OnPointerClick(null));

    /// <summary>
    /// PlayerId 2002 is the id Rejoined gives the room's other player, so the game takes this push
    /// as coming from the opponent.
    /// </summary>
    static void OpponentUses(GameRun run, int id) =>
        Await<OpponentUsedPowerplay>(run, () => run.Server.Push(new OpponentUsedPowerplay { PlayerId = 2002, PowerplayId = id }));

    /// <summary>
    /// Unity names instantiated copies with a "(Clone)" suffix, so this finds a spawned effect by
    /// its prefab name and gives null when none exists.
    /// </summary>
    static GameObject Vfx(string name) => GameObject.Find(name + "Vfx(Clone)");

    static bool Shown(ReelingBar bar, string name) => bar.powerplayAnimator.GetBool(name + "Visible");

    [Theory]
    [InlineData(1, true)] [InlineData(4, true)] [InlineData(5, true)] [InlineData(7, true)] [InlineData(11, true)]
    [InlineData(1, false)] [InlineData(5, false)] [InlineData(7, false)] [InlineData(11, false)]
    public void UseRunsToItsEnd(int id, bool mine)
    {
        using (var run = Rejoined())
        {
            // Both HUD positions start at Vector3.one so the last assert can tell whether a
            // powerplay moved the pull button; only the opponent's 7 is expected to leave it at
            // zero.
            Hud.aimButton.transform.position = Hud.pullButton.localPosition = Vector3.one;
            Get<Minigame>().currentPhase = Minigame.EPhase.WAIT_FOR_CATCH;
            if (mine) Use(run, id); else OpponentUses(run, id);
            // Right after the use, isFreezed is false in every case, even for the opponent's 1,
            // whose Effect(-1) must later be true.
            Assert.False(Get<FreezePowerplay>().isFreezed);
            // The phase changes and the enemy fish moves before the step, so Effect(1) is checked
            // against the fish's new canvas position.
            Get<Minigame>().currentPhase = Minigame.EPhase.PRECAST;
            Get<Minigame>().enemyFishAC.transform.position += Vector3.one;
            GameRun.Step();
            var active = mine ? Manager.playerPowerplays : Manager.opponentPowerplays;
            Text counter = (mine ? Window.GetPowerplayButton(id) : Window.GetEnemyPowerplayButton(id)).counterText;
            float duration = Get<Model>().powerplays[id].parameter;
            // Id 4 has no counter check; for the others, the counter must show the parameter as
            // text, so a parameter of 10 shows "10".
            Assert.True(Effect(mine ? id : -id) && (id == 4 || counter.text == "" + duration));
            // Steps are counted at 0.02 s each. A parameter of 10 gives (int)(10 / 0.02) - 5 = 495
            // steps, five short of the end, so the powerplay must still be listed; the next 10
            // steps pass its end.
            GameRun.Step((int)(duration / 0.02f) - 5);
            Assert.Contains(active, p => p.Id == id);
            GameRun.Step(10);
            Assert.False(Effect(mine ? id : -id) || counter.gameObject.activeSelf);
            Assert.Empty(active);
            Assert.Null(Vfx("Enlargement"));
            Assert.Equal(!mine && id == 7 ? Vector3.zero : Vector3.one, Hud.pullButton.localPosition);
        }
    }

    [Fact]
    public void ClairvoyanceUnderInkEndsTheInkAndShowsNothing()
    {
        using (var run = Rejoined())
        {
            // The opponent's 5 is running when the player uses 4, and the assert expects both to
            // be gone with neither effect left.
            OpponentUses(run, 5);
            Use(run, 4);
            Assert.False(Get<InktopusPowerplay>().isInktopus || Effect(4) || Manager.opponentPowerplays.Any() || Manager.playerPowerplays.Any());
        }
    }

    [Fact]
    public void CleanseEndsTheOtherSideAndChargesComeFromTheServer()
    {
        using (var run = Rejoined())
        {
            OpponentUses(run, 7);
            // The opponent's 7 is running when the player uses 11 and then 10. The player's 10
            // must end the opponent's 7 and leave one entry in the player's list.
            Use(run, 11);
            Use(run, 10);
            Assert.False(Get<ElectricEelPowerplay>().isElectricEel || Manager.opponentPowerplays.Any());
            Assert.Single(Manager.playerPowerplays);
            // The opponent's 10 then clears the player's side in the same way, ending the 11.
            OpponentUses(run, 10);
            Assert.False(Effect(11) || Manager.playerPowerplays.Any());
            Use(run, 10);
            // After the second 10, the loop waits for the server to bring the charges to zero. The
            // raw click that follows is not awaited, and Use(5) awaits a different message. A
            // count of exactly two uses of 10 therefore shows that the click at zero charges sent
            // nothing.
            GameRun.StepUntil(() => Manager.GetCharges(10) == 0);
            Window.GetPowerplayButton(10).button.OnPointerClick(null);
            Use(run, 5);
            Assert.Equal(2, run.All<PowerplayUse>().Count(u => u.PowerplayId == 10));
        }
    }

    [Fact]
    public void TestButtonFliesEveryEffectToTheMiddle()
    {
        // Only the first effect gets a FollowPathBezierPoint here, yet after 60 steps both must
        // sit at the middle's position.
        var tester = new GameObject().AddComponent<PowerplayTestButton>();
        var effects = tester.powerplays = new[] { new GameObject(), new GameObject() };
        effects[0].AddComponent<FollowPathBezierPoint>();
        tester.middle = new GameObject().transform;
        tester.middle.position = Vector3.right;
        GameRun.Step();
        tester.GetComponent<Button>().OnPointerClick(null);
        GameRun.Step(60);
        Assert.All(effects, e => Assert.Equal(tester.middle.position, e.transform.position));
    }

    // The effect of the player's powerplay id, or of the opponent's -id.
    static bool Effect(int id)
    {
        // Positive ids check the enemy's flags and reeling bar, negative ids the player's own. The
        // default branch covers ids with no case, such as 10, -4 and -11: it counts them active
        // when the opponent has any powerplay and an Enlargement effect sits at z -5.
        switch (id)
        {
            case 1: return Get<FreezePowerplay>().isEnemyFreezed && Vfx("Freeze").transform.localPosition ==
                GuiUtils.WorldToCanvasPosition(Get<Minigame>().GetEnemyFishWorldPosition(), Camera.main, Vector2.zero);
            case 4: return Get<Minigame>().fishSilhouettes.Where(s => s.gameObject.activeSelf).All(s => s.shape.activeSelf);
            case 5: return Shown(Hud.reelingBarEnemy, "Inktopus");
            case 7: return Get<ElectricEelPowerplay>().isEnemyElectricEel && Shown(Hud.reelingBarEnemy, "ElectricEel");
            // 11 counts as active when the lenses are scaled to 2 and the player's reeling zone to
            // 0.5.
            case 11: return Hud.lenses.localScale.x == 2f && Hud.reelingBarMe.zone.localScale.x == 0.5f;
            case -1: return Get<FreezePowerplay>().isFreezed && Hud.aimButton.transform.position == Vfx("Freeze").transform.position;
            case -5: return Get<InktopusPowerplay>().isInktopus && Shown(Hud.reelingBarMe, "Inktopus");
            case -7: return Get<ElectricEelPowerplay>().electricEelAggressionModifierEnabled && Shown(Hud.reelingBarMe, "ElectricEel");
            default: return Manager.opponentPowerplays.Count > 0 && Vfx("Enlargement").transform.position.z == -5f;
        }
    }
}
