// Stands in for DOTween's DG.Tweening.DOTween: the tween engine, driven by the frame loop.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// DOTween's LoopType also has Incremental, which is missing here.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// DOTween's LogBehaviour also has Default and Verbose; only ErrorsOnly exists here.
    /// </summary>
    public enum LogBehaviour { ErrorsOnly }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent host;

        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            // The three settings are ignored here, while DOTween applies them as its recycling,
            // safe-mode and logging settings.
            EnsureHost();
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3>(null, () => getter(), v => setter(v), endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b);
        }

        internal static void Add(Tween tween)
        {
            EnsureHost();
            tweens.Add(tween);
        }

        /// <summary>The hidden object whose Update plays the tweens; made again after Frames.Reset destroyed it.</summary>
        private static void EnsureHost()
        {
            if (host != null)
                return;
            tweens.Clear();
            GameObject go = new GameObject("[DOTween]");
            Object.DontDestroyOnLoad(go);
            host = go.AddComponent<DOTweenComponent>();
        }

        /// <summary>Advances every playing tween; completed tweens and tweens of destroyed targets are killed (safe mode).</summary>
        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                bool alive = !(tween.target is Object target) || target != null;
                if (alive)
                    tween.Goto(tween.elapsed + deltaTime);
                if (!alive || tween.elapsed >= tween.FullDuration)
                    tweens.Remove(tween);
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}
