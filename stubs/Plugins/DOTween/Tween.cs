// Stands in for DOTween's Tween, Tweener and Sequence: linear tweens with loops, in sequences.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool isRelative;
        internal bool startedUp;
        internal float elapsed;

        protected Tween()
        {
            DOTween.Add(this);
        }

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        /// <summary>Reads the start values (and makes a relative end an offset from them).</summary>
        internal abstract void Startup();

        /// <summary>Sets the target for a progress of 0..1 through one loop.</summary>
        internal abstract void Apply(float progress);

        /// <summary>Moves to a time counted over all loops; Yoyo plays every second loop backwards.</summary>
        internal void Goto(float time)
        {
            if (!startedUp)
            {
                startedUp = true;
                Startup();
            }
            elapsed = Math.Max(0, Math.Min(time, FullDuration));
            if (duration <= 0)
            {
                Apply(1);
                return;
            }
            int loop = (int)(elapsed / duration);
            float local = elapsed - loop * duration;
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                local = duration;
            }
            float progress = local / duration;
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - progress : progress);
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly Func<T, T, T> offset;
        private T startValue;
        private T endValue;

        internal TweenerCore(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> offset)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.offset = offset;
        }

        internal override void Startup()
        {
            startValue = getter();
            if (isRelative)
                endValue = offset(startValue, endValue);
        }

        internal override void Apply(float progress)
        {
            // Progress reaches the setter without easing, so every tween here moves linearly,
            // whereas DOTween eases with OutQuad by default.
            setter(lerp(startValue, endValue, progress));
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        internal float lastInsertTime;

        internal void Add(float atPosition, Tween tween)
        {
            DOTween.tweens.Remove(tween);
            items.Add(new KeyValuePair<float, Tween>(atPosition, tween));
            lastInsertTime = atPosition;
            duration = Math.Max(duration, atPosition + tween.FullDuration);
        }

        internal override void Startup()
        {
        }

        /// <summary>Children not reached yet stay untouched; children already started are set for their own time.</summary>
        internal override void Apply(float progress)
        {
            float time = progress * duration;
            foreach (KeyValuePair<float, Tween> item in items)
            {
                if (time >= item.Key || item.Value.startedUp)
                    item.Value.Goto(time - item.Key);
            }
        }
    }
}
