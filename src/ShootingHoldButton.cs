/*
 * Shows a hold button only while the shooting tutorial window or shooting game window is current,
 * and starts the minigame drag when pressed in the PRECAST phase. OnGUI compares the current
 * window with the activated flag on each call and acts only on a change, either hiding the first
 * child and turning off the Animator and raycast blocking, or restoring them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShootingHoldButton: MonoBehaviour, IPointerDownHandler {

    /// <summary>
    /// Starts true, so the first OnGUI call outside a shooting window hides the button.
    /// </summary>
    bool activated = true;
    CanvasGroup gr;
    Animator an;

    private void Awake() {
        gr = GetComponent<CanvasGroup>();
        an = GetComponent<Animator>();
    }

    private void OnGUI() {
        bool shooting = WindowManager.Get.IsCurrentWindow<ShootingTutorialWindow>() || WindowManager.Get.IsCurrentWindow<Game.Shooting.ShootingGameWindow>();
        if (activated && !shooting) {
            activated = false;
            transform.GetChild(0).gameObject.SetActive(false);
            an.enabled = false;
            gr.blocksRaycasts = false;
        }
        else if(!activated && shooting) {
            activated = true;
            transform.GetChild(0).gameObject.SetActive(true);
            an.enabled = true;
            // The Animator is re-enabled with its Hide parameter set to true.
            an.SetBool("Hide", true);
            gr.blocksRaycasts = true;
        }
    }

    public void OnPointerDown(PointerEventData eventData) {
        // Presses in any other phase are ignored.
        if (Minigame.Get.currentPhase == Minigame.EPhase.PRECAST)
            Minigame.Get.StartDrag();
    }

}
