using UnityEngine;

/// <summary>
/// Tells the player that this version is too old to play; it has no way out.
/// </summary>
public class ForcedUpdatePopup : AWindow<ForcedUpdatePopupConnector>
{
    public ForcedUpdatePopup() : base("GUI/Popups/ForcedUpdatePopup", ESortLayer.POPUP)
    {
    }

    public void Start()
    {
        connector.version.text = Application.version;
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
