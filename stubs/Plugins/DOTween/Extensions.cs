// Stands in for DOTween's extension methods: Transform shortcuts, chained settings and tween queries.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3>(target, () => target.position, v => target.position = v, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);
        }

        /// <summary>Turns to the Euler angles endValue.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return new TweenerCore<Quaternion>(target, () => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration, Quaternion.SlerpUnclamped, (a, b) => a * b);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
        }

        private static Tweener FloatTween(Transform target, System.Func<float> getter, System.Action<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float>(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>The end value becomes an offset from the start value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.duration, t);
            return s;
        }

        /// <summary>Starts t together with the tween added last.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Add(s.lastInsertTime, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static float Duration(this Tween t)
        {
            // DOTween's Duration takes an includeLoops flag that is true by default; here all
            // loops are always counted.
            return t.FullDuration;
        }
    }
}
