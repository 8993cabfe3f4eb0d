using UnityEngine;

/// <summary>
/// Each time it is enabled, flies its object from where it started to point along a quadratic
/// bezier arching height units above the straight line.
/// </summary>
public class FollowPathBezierPoint : MonoBehaviour
{
    public Transform point;
    public float duration = 1f;
    public float height = 2f;

    private Vector3 start;
    private float t;

    private void Awake()
    {
        start = transform.position;
    }

    private void OnEnable()
    {
        t = 0f;
        transform.position = start;
    }

    private void Update()
    {
        if (point == null || t >= 1f)
        {
            return;
        }

        t = Mathf.Min(1f, t + Time.deltaTime / duration);
        Vector3 end = point.position;
        Vector3 control = (start + end) * 0.5f + Vector3.up * height;
        transform.position = (1 - t) * (1 - t) * start + 2 * (1 - t) * t * control + t * t * end;
    }
}
