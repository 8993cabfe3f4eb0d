using UnityEngine;

/// <summary>
/// Moves the fishery camera between the overview and the first-person view through its transitioner.
/// </summary>
public class CameraAnimationController : MonoBehaviour
{
    public CameraTransitioner transitioner;
    public Transform overviewPoint;
    public Transform firstPersonPoint;

    public void FirstPersonView(bool firstPerson)
    {
        transitioner.StartTransition(firstPerson ? firstPersonPoint : overviewPoint);
    }
}
