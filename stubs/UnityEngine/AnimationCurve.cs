// Stand-in for Unity's AnimationCurve and Keyframe: keys with tangents, evaluated as cubic Hermite segments.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private List<Keyframe> keyList = new List<Keyframe>();

        /// <summary>Adds a key with smooth tangents; returns its index, or -1 when a key exists at that time.</summary>
        public int AddKey(float time, float value)
        {
            int i = 0;
            while (i < keyList.Count && keyList[i].time < time) i++;
            if (i < keyList.Count && keyList[i].time == time) return -1;
            keyList.Insert(i, new Keyframe(time, value));
            // Smooth tangent: the slope between the neighbours (or this key, at either end).
            Keyframe p = keyList[Math.Max(0, i - 1)], n = keyList[Math.Min(keyList.Count - 1, i + 1)], k = keyList[i];
            k.inTangent = k.outTangent = n.time == p.time ? 0 : (n.value - p.value) / (n.time - p.time);
            keyList[i] = k;
            return i;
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
            float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * a.outTangent * dt
                + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * b.inTangent * dt;
        }
    }
}
