using UnityEngine;

/// <summary>
/// A curve point; the handles are offsets from it, handle1 towards the previous point and handle2
/// towards the next.
/// </summary>
public class BezierPoint
{
    public Vector3 position;
    public Vector3 handle1;
    public Vector3 handle2;
}
