/*
 * Moves its object along a curve each frame, advancing t by speed per second, wrapping at 1, and
 * facing from last frame's position toward the new one.
 */
using UnityEngine;

public class FollowBezier : MonoBehaviour
{

    public BezierCurve curve;

    public float speed = 0.15f;

    private float t = 0;

    public float currentSpeed = 0.05f;

    private Vector3 lastPoint;


    // Use this for initialization
    void Start () {
        lastPoint = transform.position;
    }

    // Update is called once per frame
    void Update () {
        t += speed * Time.deltaTime;

        // Subtracting keeps the overshoot, so a t of 1.02 becomes 0.02 rather than 0.
        if (t >= 1)
            t -= 1;

        Vector3 pos = curve.GetPointAt(t);

        transform.position = pos;
        transform.rotation = Quaternion.LookRotation(pos - lastPoint, Vector3.back);

        lastPoint = pos;

    }
}
