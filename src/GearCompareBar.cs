using UnityEngine;

/// <summary>
/// One stat bar of the gear comparison.
/// </summary>
public class GearCompareBar : MonoBehaviour {
}
