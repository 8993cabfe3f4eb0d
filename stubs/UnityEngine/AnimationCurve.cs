// Stand-in for Unity's AnimationCurve and Keyframe: keys with tangents, evaluated as cubic Hermite segments.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value) : this(time, value, 0, 0) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get { return keyList.ToArray(); }
            set { keyList = new List<Keyframe>(value); keyList.Sort((a, b) => a.time.CompareTo(b.time)); }
        }

        public int length => keyList.Count;
        public Keyframe this[int index] => keyList[index];

        /// <summary>Adds a key with smooth tangents; returns its index, or -1 when a key exists at that time.</summary>
        public int AddKey(float time, float value)
        {
            int i = AddKey(new Keyframe(time, value));
            if (i >= 0) SmoothTangents(i);
            return i;
        }

        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < keyList.Count && keyList[i].time < key.time) i++;
            if (i < keyList.Count && keyList[i].time == key.time) return -1;
            keyList.Insert(i, key);
            return i;
        }

        void SmoothTangents(int i)
        {
            if (keyList.Count < 2) return;
            var p = keyList[Math.Max(0, i - 1)];
            var n = keyList[Math.Min(keyList.Count - 1, i + 1)];
            var k = keyList[i];
            k.inTangent = k.outTangent = n.time == p.time ? 0 : (n.value - p.value) / (n.time - p.time);
            keyList[i] = k;
        }

        /// <summary>Value at time; times outside the keys take the first or last value.</summary>
        public float Evaluate(float time)
        {
            int n = keyList.Count;
            if (n == 0) return 0;
            if (time <= keyList[0].time) return keyList[0].value;
            if (time >= keyList[n - 1].time) return keyList[n - 1].value;
            int i = 1;
            while (keyList[i].time < time) i++;
            Keyframe a = keyList[i - 1], b = keyList[i];
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * a.outTangent * dt
                + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * b.inTangent * dt;
        }
    }
}
