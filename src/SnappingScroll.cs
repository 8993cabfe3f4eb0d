using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Horizontal scroll that glides to the nearest room card once nothing else moves it (a drag or
/// its inertia).
/// </summary>
public class SnappingScroll : MonoBehaviour
{
    public ScrollRect scroll;
    public float snapSpeed = 10f;

    /// <summary>
    /// Normalized horizontal position of each content child, stepSize apart.
    /// </summary>
    [HideInInspector]
    public float[] points = new float[0];
    [HideInInspector]
    public float stepSize = 1f;

    private float lastPosition;

    /// <summary>
    /// currentIndex -1 (no current room) centres on the first card.
    /// </summary>
    public void Init(int currentIndex, int count)
    {
        points = new float[count];
        stepSize = count > 1 ? 1f / (count - 1) : 1f;
        for (int i = 0; i < count; i++)
        {
            points[i] = i * stepSize;
        }
        Refresh(currentIndex);
    }

    public void Refresh(int index)
    {
        if (points.Length > 0)
        {
            scroll.horizontalNormalizedPosition = points[Mathf.Clamp(index, 0, points.Length - 1)];
            lastPosition = scroll.horizontalNormalizedPosition;
        }
    }

    void Update()
    {
        if (points.Length == 0) return;

        float pos = scroll.horizontalNormalizedPosition;
        if (pos == lastPosition)
        {
            float nearest = points[Mathf.Clamp(Mathf.RoundToInt(pos / stepSize), 0, points.Length - 1)];
            scroll.horizontalNormalizedPosition = Mathf.Lerp(pos, nearest, Mathf.Clamp01(snapSpeed * Time.deltaTime));
        }
        lastPosition = scroll.horizontalNormalizedPosition;
    }
}
