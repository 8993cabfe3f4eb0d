using System;
using UnityEngine;

/// <summary>
/// Data-consent popup shown once before the init request.
/// </summary>
public class GDPRPopup : AWindow<GDPRPopupConnector>
{
    public GDPRPopup() : base("GUI/Popups/GDPRPopup", ESortLayer.POPUP)
    {
        isFullScreen = false;
    }

    /// <summary>
    /// Accepting remembers the consent, closes the popup and then calls onDone.
    /// </summary>
    public void Start(Action onDone)
    {
        connector.acceptButton.onClick.SetListener(() =>
        {
            PlayerPrefs.SetInt(Constants.GDPR_SEEN, 1);
            Singleton<WindowManager>.Get.Pop<GDPRPopup>();
            onDone();
        });
    }

    public override void OnFinish()
    {
    }

    public override void OnFreeze()
    {
    }

    public override void OnUnfreeze()
    {
    }

    public override void Update()
    {
    }
}
