/*
 * Holds the scene references BottomBarView uses: the three tab buttons and the sliding selection
 * glow.
 */
using UnityEngine;

public class BottomBarConnector : MonoBehaviour
{
    public BottomButtonAnimator gearButton;
    public BottomButtonAnimator homeButton;
    public BottomButtonAnimator shopButton;
    public Transform selectedGlow;
    public Animator selectedAnimator;
}
