/*
 * Inspector references for one room card, used by RoomView. The Locked/unlocked group is toggled
 * by SetRoomLock.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomViewConnector : MonoBehaviour
{
    public Button playButton;
    public Text progressText;
    public Text fisheryName;
    public Text geartext;
    public Text winTrophiesText;
    public Text lossTrophiesText;
    public Text prizeText;
    public Text entryFeeText;
    public Image roomIcon;
    public Transform backgroundParent;
    public Text winMore;
    public Text toUnlock;
    public Text windPower;
    [HideInInspector]
    public RoomView view;

    [Header("Locked/unlocked objects")]
    public GameObject logoRibbon;
    public GameObject lockedBottom;
    public GameObject unlockedBottom;
    public GameObject greyBlend;
    public GameObject trophiesGrey;
    public GameObject trophiesRibbonGrey;

    /// <summary>
    /// The info button's click, wired in the prefab.
    /// </summary>
    public void OnClickInfoButton()
    {
        // RoomView then pushes and starts the room details popup.
        view.OnClickInfoButton();
    }
}
