using UnityEngine;

/// <summary>
/// Looping search bar of the matchmaking window; animated in the prefab only.
/// </summary>
public class ProgressBar : MonoBehaviour
{
}
