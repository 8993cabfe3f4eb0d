using UnityEngine;

/// <summary>
/// A hooked fish: it faces the point it is reeled in to and sways while it fights.
/// </summary>
public class FishAnimationController : MonoBehaviour
{
    public Vector3 reelInPosition;
    public float swayAngle = 10f;
    public float swaySpeed = 10f;

    private void Update()
    {
        var toReelIn = reelInPosition - transform.position;
        toReelIn.y = 0f;
        if (toReelIn.magnitude > 0f)
        {
            transform.rotation = Quaternion.LookRotation(toReelIn) * Quaternion.Euler(0f, Mathf.Sin(Time.time * swaySpeed) * swayAngle, 0f);
        }
    }
}
