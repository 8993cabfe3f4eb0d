using UnityEngine;

/// <summary>
/// The shooting tutorial; ShootingHoldButton is active only while it or ShootingGameWindow is on top.
/// </summary>
public class ShootingTutorialWindow : AWindow<MonoBehaviour>
{
    public ShootingTutorialWindow() : base("GUI/Shooting/ShootingTutorialWindow", ESortLayer.MAIN)
    {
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
