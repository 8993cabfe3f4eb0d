using UnityEngine;

/// <summary>
/// A rod's line: its end lies at the throw target, or on the followed lure once one is attached.
/// </summary>
public class RodLineAnimationController : MonoBehaviour
{
    public enum LineState { IDLE, WAIT_FOR_FIGHTING, FIGHTING }

    public Transform lineEnd;
    public bool lineInWater;
    public LineState state;

    private Transform followed;
    private Vector3 lureOffset;

    public Vector3 ThrowTargetPosition { get; set; }

    public void Follow(GameObject target)
    {
        followed = target.transform;
    }

    public void LureAttach(Vector3 offset)
    {
        lureOffset = offset;
    }

    public void SwitchState(LineState newState)
    {
        state = newState;
    }

    private void Update()
    {
        if (state == LineState.IDLE)
        {
            return;
        }

        lineEnd.position = followed != null ? followed.position + lureOffset : ThrowTargetPosition;
    }
}
