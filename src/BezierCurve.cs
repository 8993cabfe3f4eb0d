using UnityEngine;

/// <summary>
/// A path of cubic bezier segments through its points; a closed curve also joins the last point
/// back to the first.
/// </summary>
public class BezierCurve : MonoBehaviour
{
    public bool close;
    public BezierPoint[] points = new BezierPoint[0];

    public void AddPointAt(Vector3 position)
    {
        System.Array.Resize(ref points, points.Length + 1);
        points[points.Length - 1] = new BezierPoint { position = position };
    }

    /// <summary>
    /// t in [0, 1] runs over the whole curve, each segment taking an equal share.
    /// </summary>
    public Vector3 GetPointAt(float t)
    {
        int segments = close ? points.Length : points.Length - 1;
        if (segments < 1)
        {
            return points.Length > 0 ? points[0].position : transform.position;
        }

        int index = Mathf.Min(segments - 1, (int)(t * segments));
        float u = t * segments - index;
        BezierPoint from = points[index];
        BezierPoint to = points[(index + 1) % points.Length];
        Vector3 p1 = from.position + from.handle2;
        Vector3 p2 = to.position + to.handle1;
        float v = 1 - u;
        return v * v * v * from.position + 3 * v * v * u * p1 + 3 * v * u * u * p2 + u * u * u * to.position;
    }
}
