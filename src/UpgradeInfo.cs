using UnityEngine;

/// <summary>
/// Upgrade state of one side of the gear comparison.
/// </summary>
public class UpgradeInfo : MonoBehaviour {
}
