/*
 * Runs the main screen's bottom tab bar. A tab click unselects the previous button, stores the
 * glow's target position and fires the glow's Hide trigger. The glow only jumps to that position
 * when the animator's event calls OnEndHideAnim, and the main screen is then told to switch view.
 * A static instance gives other code access, and the gear badge is refreshed from GearManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BottomBarView : ViewBase<BottomBarConnector>, IDisposable
{
    public static BottomBarView instance;

    /// <summary>
    /// Button whose select state is shown; null after Unselect.
    /// </summary>
    private BottomButtonAnimator currentButton;
    /// <summary>
    /// Target local position for the glow, applied by OnEndHideAnim or Unselect.
    /// </summary>
    private Vector3 position;
    private float glowYPosition;

    #region Init

    public BottomBarView() : base("GUI/MainScreen/BottomBar", ESortLayer.TOP_BAR)
    {
        instance = this;

        // Starts at the home button's column and keeps the glow's own height; the next call
        // applies it at once, so the glow starts under Home with no animation.
        position = new Vector2(connector.homeButton.transform.parent.localPosition.x, connector.selectedGlow.localPosition.y);
        OnEndHideAnim();
        MainScreenWindow.Get.OnChangeScreenButton(ViewType.Home);
        currentButton = connector.homeButton;

        connector.homeButton.button.onClick.AddListener(() => OnClickHomeButton());
        connector.gearButton.button.onClick.AddListener(() => OnClickGearButton());
        connector.shopButton.button.onClick.AddListener(() => OnClickShopButton());

        // The glow moves only when the Hide animation reports its event, so it relocates while
        // hidden.
        connector.selectedAnimator.GetComponent<AnimationEventWrapper>().onEvent += OnEndHideAnim;

        connector.selectedAnimator.ResetTrigger("Idle");

        SetUpgradeNotification(Singleton<GearManager>.Get.AreUpgradesAvailable);

        AllSingletons.singletons.Add(this);
    }

    #endregion

    private bool notificationSeen;
    /// <summary>
    /// The badge is the gear button's first child. Its count text is found even when inactive, and
    /// it is updated whether or not the badge is shown.
    /// </summary>
    public void SetUpgradeNotification(bool value)
    {
        GameObject notification = connector.gearButton.transform.GetChild(0).gameObject;
        Text txt = notification.GetComponentInChildren<Text>(true);
        notification.SetActive(value);
        txt.text = Singleton<GearManager>.Get.HowManyUpgradesAreAvailable.ToString();
    }


    public static BottomBarView Get
    {
        get { return instance; }
    }

    #region Events

    private void OnClickHomeButton()
    {
        // Clicking the tab already on screen does nothing, so the glow neither hides nor unselects
        // the button.
        if (MainScreenWindow.Get.HomeScreenView.Visible)
        {
            return;
        }
        Vector2 position = new Vector2(connector.homeButton.transform.parent.localPosition.x, connector.selectedGlow.localPosition.y);
        ChangeSelectionPosition(position);
        currentButton = connector.homeButton;
        MainScreenWindow.Get.OnChangeScreenButton(ViewType.Home);
    }

    private void OnClickGearButton()
    {
        if (MainScreenWindow.Get.GearScreenView.Visible)
        {
            return;
        }

        Vector2 position = new Vector2(connector.gearButton.transform.parent.localPosition.x, connector.selectedGlow.localPosition.y);
        ChangeSelectionPosition(position);
        currentButton = connector.gearButton;
        MainScreenWindow.Get.OnChangeScreenButton(ViewType.Gear);
    }

    public void OnClickShopButton()
    {
        if (MainScreenWindow.Get.ShopScreenView.Visible)
        {
            return;
        }

        Vector2 position = new Vector2(connector.shopButton.transform.parent.localPosition.x, connector.selectedGlow.localPosition.y);
        ChangeSelectionPosition(position);
        currentButton = connector.shopButton;
        MainScreenWindow.Get.OnChangeScreenButton(ViewType.Shop);
    }

    public void Unselect()
    {
        if (currentButton != null)
        {
            currentButton.Unselect();
        }
        currentButton = null;
        // Parks the glow far to the side without the Hide animation, e.g. x = 2160 for a
        // 1080-pixel-wide screen.
        position.x = Screen.width * 2;
        connector.selectedGlow.localPosition = position;
    }

    private void ChangeSelectionPosition(Vector3 position)
    {
        if (currentButton != null)
        {
            currentButton.Unselect();
        }
        this.position = position;
        connector.selectedAnimator.SetTrigger("Hide");
    }

    private void OnEndHideAnim()
    {
        connector.selectedGlow.localPosition = position;
    }

    #endregion

    public override void Dispose()
    {
        base.Dispose();
        // Clears the static reference so Get returns null once the bar is gone.
        instance = null;
    }
}
