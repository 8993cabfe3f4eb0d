using UnityEngine;

namespace Game.Shooting
{
    /// <summary>
    /// The shooting game; ShootingHoldButton is active only while it or ShootingTutorialWindow is on top.
    /// </summary>
    public class ShootingGameWindow : AWindow<MonoBehaviour>
    {
        public ShootingGameWindow() : base("GUI/Shooting/ShootingGameWindow", ESortLayer.MAIN)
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
}
