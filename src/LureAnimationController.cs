using UnityEngine;

/// <summary>
/// A lure: once attached to its line it lies where the line was cast, shaking while a fish fights on it.
/// </summary>
public class LureAnimationController : MonoBehaviour
{
    public RodLineAnimationController line;
    public float shakeAngle = 15f;
    public float shakeSpeed = 20f;

    private bool attached;
    private bool fighting;

    public void AttachToLine()
    {
        gameObject.SetActive(true);
        attached = true;
        fighting = false;
    }

    public void FishFightAnimation()
    {
        fighting = true;
    }

    private void Update()
    {
        if (attached)
        {
            transform.position = line.ThrowTargetPosition;
        }
        if (fighting)
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.Sin(Time.time * shakeSpeed) * shakeAngle);
        }
    }
}
