/*
 * Builds one toggle per powerplay in Model, in ascending id order, labelled with its localized
 * name and charges. Powerplays without charges cannot be toggled, and OnToggle caps the selection.
 * OnPlay sends the chosen ids to the server, stores them in Minigame, closes this popup and starts
 * matchmaking for the stored room.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Lets the player pick up to maxSelected powerplays with charges left before the match, then
/// opens the opponent search with them.
/// </summary>
public class PowerPlaySelectionWindow : AWindow<PowerPlaySelectionConnector>
{
    private int roomId;
    private Dictionary<int, Toggle> toggles = new Dictionary<int, Toggle>();

    public PowerPlaySelectionWindow() : base("GUI/RoomSelection/PowerPlaySelectionWindow", ESortLayer.POPUP)
    {
        isFullScreen = false;
    }

    public void Start(int roomId)
    {
        this.roomId = roomId;
        // With 2 charges the label reads as the localized name followed by " x2".
        foreach (int id in Singleton<Model>.Get.powerplays.Keys.OrderBy(id => id))
        {
            int charges = GlobalManager.instance.powerPlayManager.GetCharges(id);
            Toggle toggle = Object.Instantiate(connector.togglePrefab, connector.container, false).GetComponent<Toggle>();
            toggle.GetComponentInChildren<Text>().text = L.Loc("powerplay_" + id) + " x" + charges;
            toggle.isOn = false;
            // A powerplay with zero charges gets a disabled toggle.
            toggle.interactable = charges > 0;
            // Each listener captures the toggle created in its own iteration.
            toggle.onValueChanged.AddListener(isOn => OnToggle(toggle, isOn));
            toggles[id] = toggle;
        }
        connector.playButton.onClick.AddListener(OnPlay);
        connector.backButton.onClick.AddListener(() => Singleton<WindowManager>.Get.Pop<PowerPlaySelectionWindow>());
    }

    private void OnToggle(Toggle toggle, bool isOn)
    {
        // The count already includes this toggle. With maxSelected 3, turning on a fourth gives 4
        // > 3, so it is switched back off. That fires OnToggle again with isOn false, which does
        // nothing.
        if (isOn && toggles.Values.Count(t => t.isOn) > connector.maxSelected)
        {
            toggle.isOn = false;
        }
    }

    /// <summary>
    /// The choice goes to the server and to Minigame, where the match HUD reads it.
    /// </summary>
    private void OnPlay()
    {
        // The ids follow the dictionary's enumeration order.
        int[] chosen = toggles.Where(t => t.Value.isOn).Select(t => t.Key).ToArray();
        Singleton<Minigame>.Get.selectedPowerplays = chosen;
        SelectedPowerplays msg = new SelectedPowerplays();
        msg.Powerplays.Add(chosen);
        Singleton<ConnectionHandler>.Get.SendNotification(msg, true);

        Singleton<WindowManager>.Get.Pop<PowerPlaySelectionWindow>();
        // The popup is closed first; then MatchmakingWindow.Start receives the stored room id and
        // joins that room.
        Singleton<WindowManager>.Get.Push<MatchmakingWindow>().Start(roomId);
    }

    public override void OnFinish()
    {
    }

    public override void OnFreeze()
    {
    }

    public override void OnUnfreeze()
    {
    }

    public override void Update()
    {
    }
}
