using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// One duel chest slot of the home screen.
/// </summary>
public class ChestSlot : MonoBehaviour
{
    public int index;
    public GameObject empty;
    public GameObject locked;
    public GameObject opened;
    public Text timer;

    /// <summary>
    /// Shows the slot empty, locked, opening with its countdown, or opened.
    /// </summary>
    public void Refresh()
    {
        ChestsManager manager = Singleton<ChestsManager>.Get;
        Chest chest = manager.GetDuelChest(index);
        bool opening = chest != null && chest.IsOpening;
        empty.SetActive(chest == null);
        locked.SetActive(chest != null && !chest.IsOpened && !opening);
        opened.SetActive(chest != null && chest.IsOpened);
        timer.gameObject.SetActive(opening);
        if (opening)
        {
            timer.text = GuiUtils.timeDiffToStr(manager.SecondsLeft(manager.chests.SecondsToDuelChestOpen));
        }
    }

    /// <summary>
    /// Keeps the countdown and server changes shown.
    /// </summary>
    private void Update()
    {
        Refresh();
    }
}
