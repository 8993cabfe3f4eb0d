using UnityEngine;

/// <summary>
/// Brings its object from where a transition started to the target over duration seconds;
/// Progress 1 means the transition is complete.
/// </summary>
public class CameraTransitioner : MonoBehaviour
{
    public float duration = 1f;

    private Transform target;
    private Vector3 startPosition;
    private Quaternion startRotation;
    private float progress = 1f;

    public float Progress
    {
        set { progress = value; }
    }

    public void StartTransition(Transform to)
    {
        target = to;
        startPosition = transform.position;
        startRotation = transform.rotation;
        progress = 0f;
    }

    public void LateUpdate()
    {
        if (target == null)
        {
            return;
        }

        progress = Mathf.Clamp01(progress + Time.deltaTime / duration);
        transform.position = Vector3.Lerp(startPosition, target.position, progress);
        transform.rotation = Quaternion.Slerp(startRotation, target.rotation, progress);
    }
}
