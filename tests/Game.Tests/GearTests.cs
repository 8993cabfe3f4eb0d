/*
 * Drives the gear screen through the game's own UI. Each test starts a GameRun, opens the screen
 * by clicking the bottom bar's gear button and stepping one frame, then clicks buttons with a null
 * pointer event. It asserts on the views, the spawned gear models, the sounds played and the
 * messages the GameServer received. Server-side changes are made by editing run.Server.gear and
 * pushing a copy, then stepping frames with StepUntil until the UI shows them.
 */
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GearTests
{
    /// <summary>
    /// Clicks the gear button, steps one frame and returns the screen's connector found in the
    /// scene, which callers use as the root of every gear view.
    /// </summary>
    static GearScreenConnector OpenGear()
    {
        Object.FindObjectOfType<BottomBarConnector>().gearButton.button.OnPointerClick(null);
        GameRun.Step();
        return Object.FindObjectOfType<GearScreenConnector>();
    }

    /// <summary>
    /// Clicks the Button on the same object as c; if there is none, GetComponent yields null and
    /// the call throws.
    /// </summary>
    static void Click(Component c) => c.GetComponent<Button>().OnPointerClick(null);

    [Fact]
    public void GearViewFillsFourTabsAndShowsOneAtATime()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            // Children are counted before any tab is clicked, so all four tabs are already filled
            // when the screen opens.
            Assert.Equal(new[] { 2, 2, 1, 1 }, gear.tabs.Select(t => t.transform.childCount));
            // Clicking the fourth tab leaves only that tab active and makes its button the only
            // non-interactable one.
            Click(gear.tabButtons[3]);
            Assert.Equal(6, gear.tabs[3].transform.GetComponentsInChildren<GearIcon>().Length);
            Assert.Equal(new[] { false, false, false, true }, gear.tabs.Select(t => t.activeSelf));
            Assert.Equal(new[] { true, true, true, false }, gear.tabButtons.Select(b => b.interactable));
            // Assert.Same checks that it is the very sprite instance, not an equal one.
            Assert.Same(gear.selectedTabImage, gear.tabButtons[3].GetComponent<Image>().sprite);
        }
    }

    [Fact]
    public void PresetButtonSelectsItsPresetAndStatButtonsOpenGearInfo()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            // The selected mark moves at once, while the notification reaches the server over
            // later frames, so the test waits on its Index.
            Click(gear.selectPresetButtons[1]);
            Assert.False(gear.selectPresetButtons[0].selectedMark.activeSelf);
            Assert.True(gear.selectPresetButtons[1].selectedMark.activeSelf);
            GameRun.StepUntil(() => run.Received<SelectPresetNotification>()?.Index == 1);
            Assert.Equal("Carbon Rod", gear.gear1Stats.nameText.text);
            Click(gear.gear1Stats);
            var info = Object.FindObjectOfType<CompareGearConnector>();
            // Opening info from the equipped gear shows the same piece on both sides, so only the
            // inactive form of the select button is shown.
            Assert.Equal("Carbon Rod Carbon Rod", info.leftGearIcon.nameText.text + " " + info.rightGearIcon.nameText.text);
            Assert.True(info.selectBtnInactive.activeSelf && !info.selectBtn.gameObject.activeSelf);
            // Closing the info returns to the main screen window.
            Click(info.closeBtn);
            Assert.IsType<MainScreenWindow>(GameRun.Current);
        }
    }

    [Fact]
    public void PreviewSpawnsThePresetGearLocallyThenFromAssetBundles()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            // Before asset bundles are on, the preview comes from local prefabs: the reel sits
            // under the rod's reel anchor, the arm object is hidden and the reel is on the Gear
            // layer.
            Transform rod = gear.gear1Parent.transform.GetChild(0);
            Assert.Equal("Rod_Baitcasting(Clone)", rod.name);
            Assert.Equal("Reel_Baitcasting(Clone)", rod.FindChildRecursively("Reel_Start_Baitcasting").GetChild(0).name);
            Assert.False(rod.FindChildRecursively("arm_FPS_LP").gameObject.activeSelf);
            Assert.Equal(LayerMask.NameToLayer("Gear"), rod.FindChildRecursively("Reel_Baitcasting(Clone)").gameObject.layer);

            // With AssetBundles on, the next preview loads over several frames; the third slot
            // getting its child marks the end of the load.
            GlobalManager.instance.features.AssetBundles = true;
            Click(gear.selectPresetButtons[1]);
            GameRun.Step();
            GameRun.StepUntil(() => gear.gear3Parent.transform.childCount == 1);
            rod = gear.gear1Parent.transform.GetChild(0);
            Assert.Equal("Rod_Spinning(Clone)", rod.name);
            // One child under the reel anchor and one under gear1Parent show that the old models
            // were replaced rather than added to.
            Assert.Equal(1, rod.FindChildRecursively("Reel_Start_Baitcasting").childCount);
            Assert.Equal(1, gear.gear1Parent.transform.childCount);
            Assert.Equal(LayerMask.NameToLayer("Gear"), gear.gear3Parent.transform.GetChild(0).gameObject.layer);
            // A preset picked while a load runs is shown once that load ends.
            Click(gear.selectPresetButtons[0]);
            Click(gear.selectPresetButtons[1]);
            GameRun.Step();
            // The wait needs both the filled third slot and the spinning rod, because the first
            // pick's load can end before the second pick is shown.
            GameRun.StepUntil(() => gear.gear3Parent.transform.childCount == 1 && gear.gear1Parent.transform.GetChild(0).name == "Rod_Spinning(Clone)");
        }
    }

    [Fact]
    public void GearFromTheServerRefreshesTabsPresetAndUpgradeBadge()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            Transform badge = Object.FindObjectOfType<BottomBarConnector>().gearButton.transform.GetChild(0);
            // Two pieces get quantity 2 and the fourth piece level 4 on the server's copy, and a
            // clone of it is pushed to the game.
            run.Server.gear.Pieces[0].Quantity = run.Server.gear.Pieces[1].Quantity = 2;
            run.Server.gear.Pieces[3].Level = 4;
            run.Server.Push(run.Server.gear.Clone());
            GameRun.StepUntil(() => badge.gameObject.activeSelf);
            // The badge reads "2" after this push and drops to "1" once one upgrade is spent
            // below.
            Assert.Equal("2", badge.GetComponentInChildren<Text>().text);
            Assert.True(gear.tabs[3].transform.GetChild(0).GetChild(1).GetComponent<GearIcon>().upgradeBadge.activeSelf);

            var sound = GlobalManager.instance.soundManager;
            Click(gear.gear1Stats);
            var info = Object.FindObjectOfType<CompareGearConnector>();
            // Cards text and upgrade price text are joined with a space so one assertion checks
            // both.
            Assert.Equal("2/2 20", info.rightUpgradeInfo.cardsText.text + " " + info.rightUpgradeInfo.upgradePriceText.text);
            // The upgrade sound starts on the click itself, while the new level only appears after
            // the server's answer, hence the StepUntil on the level text.
            Click(info.rightUpgradeInfo.upgradeButton);
            Assert.Contains(sound.sources, a => a.isPlaying && a.clip == sound.upgradeGear.clip);
            GameRun.StepUntil(() => gear.gear1Stats.levelText.text == "Level 2");
            Assert.Equal("1", badge.GetComponentInChildren<Text>().text);

            // Opening the second icon of the first tab compares it with the equipped piece;
            // sprites are compared by identity: normal bar and rarity 0 on the left, the max-level
            // bar and rarity 1 on the right.
            Click(gear.tabs[0].transform.GetComponentsInChildren<GearIcon>()[1]);
            info = Object.FindObjectOfType<CompareGearConnector>();
            var s = GlobalManager.instance.spriteController;
            Assert.Equal(new[] { s.normalBar, s.rarities[0].bar, s.maxLevelBar, s.rarities[1].bar },
                new[] { info.leftGearIcon.levelBar.sprite, info.leftGearIcon.rarityBar.sprite, info.rightGearIcon.levelBar.sprite, info.rightGearIcon.rarityBar.sprite });
            Assert.Equal("Level 2 Level 4 Power 12 19", string.Join(" ", info.leftUpgradeInfo.levelText.text, info.rightUpgradeInfo.levelText.text,
                info.statBars[0].nameText.text, info.statBars[0].leftValue.text, info.statBars[0].rightValue.text));
            // The equip sound plays on the click, and the name of gear1 changes only after the
            // server's answer.
            Click(info.selectBtn);
            Assert.Contains(sound.sources, a => a.isPlaying && a.clip == sound.equipGear.clip);
            GameRun.StepUntil(() => gear.gear1Stats.nameText.text == "Carbon Rod");
        }
    }

    [Fact]
    public void GearInfoBarSpacesAreSizedEachFrame()
    {
        using (var run = new GameRun())
        {
            // One step after opening lets the info's per-frame sizing run before anything is read.
            Click(OpenGear().gear3Stats);
            GameRun.Step();
            var bar = Object.FindObjectOfType<CompareGearConnector>().statBars[0].transform;
            Assert.False(bar.parent.GetChild(1).gameObject.activeSelf);
            var small = (RectTransform)bar.GetChild(3);
            Assert.Equal(24, ((RectTransform)bar.GetChild(1)).sizeDelta.x);
            // Zeroing the size and stepping once shows that the width is reapplied every frame,
            // from 0 back to 8.
            small.sizeDelta = Vector2.zero;
            GameRun.Step();
            Assert.Equal(8, small.sizeDelta.x);
        }
    }

    [Fact]
    public void PresetFlagComboPresetIndexAndUpgradeCountRules()
    {
        // GameRun(false) returns before the main screen is reached, so the GearPresets flag can be
        // turned off before the screen is built.
        using (var run = new GameRun(false))
        {
            GlobalManager.instance.features.GearPresets = false;
            GameRun.StepUntil(() => GameRun.Current is MainScreenWindow);
            var manager = Singleton<GearManager>.Get;
            var gear = OpenGear();
            Assert.False(gear.presetsButtonsContent.activeSelf);
            Assert.True(gear.gear1Stats.bonusText.gameObject.activeSelf);
            // Selecting a preset through the view itself, with presets off, hides the bonus text.
            MainScreenWindow.Get.GearScreenView.SelectPreset(1);
            Assert.False(gear.gear1Stats.bonusText.gameObject.activeSelf);

            GearPiece piece = manager.ownedPieces[1];
            // With 10 cards at level 3, exactly one upgrade counts as available; at level 4 with
            // the same cards none does.
            piece.Quantity = 10; piece.Level = 3;
            Assert.Equal(1, manager.HowManyUpgradesAreAvailable);
            piece.Level = 4;
            Assert.False(manager.AreUpgradesAvailable);
        }
    }
}
