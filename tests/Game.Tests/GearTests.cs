using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GearTests
{
    static GearScreenConnector OpenGear()
    {
        Object.FindObjectOfType<BottomBarConnector>().gearButton.button.OnPointerClick(null);
        GameRun.Step();
        return Object.FindObjectOfType<GearScreenConnector>();
    }

    static void Click(Component c) => c.GetComponent<Button>().OnPointerClick(null);

    [Fact]
    public void GearViewFillsFourTabsAndShowsOneAtATime()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            Assert.Equal(new[] { 2, 2, 1, 1 }, gear.tabs.Select(t => t.transform.childCount));
            Click(gear.tabButtons[3]);
            Assert.Equal(6, gear.tabs[3].transform.GetComponentsInChildren<GearIcon>().Length);
            Assert.Equal(new[] { false, false, false, true }, gear.tabs.Select(t => t.activeSelf));
            Assert.Equal(new[] { true, true, true, false }, gear.tabButtons.Select(b => b.interactable));
            Assert.Same(gear.selectedTabImage, gear.tabButtons[3].GetComponent<Image>().sprite);
        }
    }

    [Fact]
    public void PresetButtonSelectsItsPresetAndStatButtonsOpenGearInfo()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            Click(gear.selectPresetButtons[1]);
            Assert.False(gear.selectPresetButtons[0].selectedMark.activeSelf);
            Assert.True(gear.selectPresetButtons[1].selectedMark.activeSelf);
            GameRun.StepUntil(() => run.Received<SelectPresetNotification>().Index == 1);
            Assert.Equal("Carbon Rod", gear.gear1Stats.nameText.text);
            Click(gear.gear1Stats);
            Assert.Equal("Carbon Rod", Object.FindObjectOfType<GearInfoConnector>().nameText.text);
        }
    }

    [Fact]
    public void PreviewSpawnsThePresetGearLocallyThenFromAssetBundles()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            Transform rod = gear.gear1Parent.transform.GetChild(0);
            Assert.Equal("Rod_Baitcasting(Clone)", rod.name);
            Assert.Equal("Reel_Baitcasting(Clone)", rod.FindChildRecursively("Reel_Start_Baitcasting").GetChild(0).name);
            Assert.False(rod.FindChildRecursively("arm_FPS_LP").gameObject.activeSelf);
            Assert.Equal(LayerMask.NameToLayer("Gear"), rod.FindChildRecursively("Reel_Baitcasting(Clone)").gameObject.layer);

            GlobalManager.instance.features.AssetBundles = true;
            Click(gear.selectPresetButtons[1]);
            GameRun.StepUntil(() => gear.gear1Parent.transform.childCount == 2);
            rod = gear.gear1Parent.transform.GetChild(0);
            Assert.Equal("Rod_Spinning(Clone)", rod.name);
            Assert.Equal(1, rod.FindChildRecursively("Reel_Start_Baitcasting").childCount);
            Assert.Equal(0, gear.gear3Parent.transform.childCount);
            Click(gear.selectPresetButtons[0]);
            GameRun.StepUntil(() => gear.gear1Parent.transform.childCount == 2 && gear.gear1Parent.transform.GetChild(0).name == "Rod_Baitcasting(Clone)");
        }
    }

    [Fact]
    public void GearFromTheServerRefreshesTabsPresetAndUpgradeBadge()
    {
        using (var run = new GameRun())
        {
            var gear = OpenGear();
            Transform badge = Object.FindObjectOfType<BottomBarConnector>().gearButton.transform.GetChild(0);
            run.Server.gear.Pieces[0].Quantity = run.Server.gear.Pieces[1].Quantity = 2;
            run.Server.Push(run.Server.gear.Clone());
            GameRun.StepUntil(() => badge.gameObject.activeSelf);
            Assert.Equal("2", badge.GetComponentInChildren<Text>().text);
            Assert.True(gear.tabs[3].transform.GetChild(0).GetChild(1).GetComponent<GearIcon>().upgradeBadge.activeSelf);

            Click(gear.gear1Stats);
            Click(Object.FindObjectOfType<GearInfoConnector>().upgradeButton);
            GameRun.StepUntil(() => gear.gear1Stats.levelText.text == "Level 2");
            Assert.Equal("1", badge.GetComponentInChildren<Text>().text);

            Click(gear.tabs[0].transform.GetComponentsInChildren<GearIcon>()[1]);
            Click(Object.FindObjectOfType<GearInfoConnector>().equipButton);
            GameRun.StepUntil(() => gear.gear1Stats.nameText.text == "Carbon Rod");
        }
    }

    [Fact]
    public void GearInfoBarSpacesAreSizedEachFrame()
    {
        using (var run = new GameRun())
        {
            Click(OpenGear().gear3Stats);
            GameRun.Step();
            var bars = Object.FindObjectOfType<GearInfoConnector>().transform.FindChildRecursively("Bars");
            var small = (RectTransform)bars.GetChild(0);
            Assert.Equal(24, ((RectTransform)bars.GetChild(1)).sizeDelta.x);
            small.sizeDelta = Vector2.zero;
            GameRun.Step();
            Assert.Equal(8, small.sizeDelta.x);
        }
    }

    [Fact]
    public void PresetFlagComboPresetIndexAndUpgradeCountRules()
    {
        using (var run = new GameRun(false))
        {
            GlobalManager.instance.features.GearPresets = false;
            GameRun.StepUntil(() => GameRun.Current is MainScreenWindow);
            var manager = Singleton<GearManager>.Get;
            var gear = OpenGear();
            Assert.False(gear.presetsButtonsContent.activeSelf);
            Assert.True(gear.gear1Stats.bonusText.gameObject.activeSelf);
            MainScreenWindow.Get.GearScreenView.SelectPreset(1);
            Assert.False(gear.gear1Stats.bonusText.gameObject.activeSelf);

            GearPiece piece = manager.ownedPieces[1];
            piece.Quantity = 10; piece.Level = 3;
            Assert.Equal(1, manager.HowManyUpgradesAreAvailable);
            piece.Level = 4;
            Assert.False(manager.AreUpgradesAvailable);
        }
    }
}
