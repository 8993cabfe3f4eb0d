using UnityEngine;

/// <summary>
/// A player's reeling bar on the HUD; zone is scaled along x to the reeling zone size.
/// </summary>
public class ReelingBar : MonoBehaviour
{
    public Animator powerplayAnimator;
    public Transform zone;
}
