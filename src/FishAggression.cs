using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Aggression over time; the JSON "curve" is a list of time, value pairs (see ReadFromList).
/// </summary>
public class FishAggression {
    public float aggressionIncreaseMultiplier;

    [JsonProperty("curve")]
    private List<float> curveValues;
    private AnimationCurve builtCurve;

    [JsonIgnore]
    public AnimationCurve curve {
        get {
            if (builtCurve == null) {
                builtCurve = new AnimationCurve();
                builtCurve.ReadFromList(curveValues);
            }
            return builtCurve;
        }
    }

    /// <summary>
    /// Time of the last key, in seconds.
    /// </summary>
    public float CurveLength {
        get { return curveValues[curveValues.Count - 2]; }
    }
}
