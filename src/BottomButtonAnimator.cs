/*
 * Drives one bottom tab button's animator. Its own click listener fires the select trigger once,
 * until Unselect resets the flag, and a home button plays its preset selected trigger on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomButtonAnimator : MonoBehaviour
{
    public string selectTrigger = "Select";
    public string unselectTrigger = "Unselect";
    public string homeSelection = "Selected";
    public Animator animator;
    public Button button;
    public bool isHomeButton;
    private bool selected;

    private void Start()
    {
        button.onClick.AddListener(OnClick);

        if (isHomeButton)
        {
            animator.SetTrigger(homeSelection);
        }
    }

    private void OnClick()
    {
        if (!selected)
        {
            animator.SetTrigger(selectTrigger);
            selected = true;
        }
    }

    public void Unselect()
    {
        animator.SetTrigger(unselectTrigger);
        selected = false;
    }
}
