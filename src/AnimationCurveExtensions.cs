using System.Collections.Generic;
using UnityEngine;

public static class AnimationCurveExtensions {
    /// <summary>
    /// The list holds time, value pairs, one key each: [t0, v0, t1, v1, ...].
    /// </summary>
    public static void ReadFromList(this AnimationCurve curve, List<float> values) {
        for (int i = 0; i + 1 < values.Count; i += 2) {
            curve.AddKey(values[i], values[i + 1]);
        }
    }
}
