using UnityEngine;

/// <summary>
/// The fishery's water area: width along x and depth along z from its transform.
/// </summary>
public class FisheryAnimationController : MonoBehaviour
{
    public float width = 10f;
    public float depth = 6f;
    public Transform fishEnemyReelInTransform;

    /// <summary>
    /// x and y in 0..1 map onto the area; e.g. (0.5, 0.5) is its centre.
    /// </summary>
    public Vector3 GetWorldPosition(float x, float y)
    {
        return transform.position + new Vector3(x * width, 0f, y * depth);
    }
}
