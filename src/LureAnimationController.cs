using UnityEngine;

/// <summary>
/// A lure: shown once attached to the line, and shaking while a fish fights on it.
/// </summary>
public class LureAnimationController : MonoBehaviour
{
    public float shakeAngle = 15f;
    public float shakeSpeed = 20f;

    private bool fighting;

    public void AttachToLine()
    {
        gameObject.SetActive(true);
        fighting = false;
    }

    public void FishFightAnimation()
    {
        fighting = true;
    }

    private void Update()
    {
        if (fighting)
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.Sin(Time.time * shakeSpeed) * shakeAngle);
        }
    }
}
