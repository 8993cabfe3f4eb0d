/*
 * Start fills the names from the room info and creates a button for each of the player's selected
 * powerplays; OnNewFishPostitions adds the opponent's. InitMiniRound sets a deadline that Update
 * counts down every frame. Both sets of buttons go through GetButton, which keeps them by
 * powerplay id, so asking again for an id returns the same instance. The constructor records where
 * the pull button rests so ResetPullButtonPosition can put it back, and OnFinish clears
 * GlobalManager.GameHUD and returns the minigame phase to MENU.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// The match HUD: names, miniround timer, reeling bars and one powerplay button per powerplay of
/// either player. GlobalManager.GameHUD points at it while it is open.
/// </summary>
public class GameHudWindow : AWindow<GameHudConnector>
{
    private const string POWERPLAY_BUTTON = "GUI/Game/PowerplayButton";

    /// <summary>
    /// Own and opponent buttons are kept in separate maps, so the same powerplay id can have a
    /// button on each side.
    /// </summary>
    private Dictionary<int, PowerplayButton> powerplayButtons = new Dictionary<int, PowerplayButton>();
    private Dictionary<int, PowerplayButton> enemyPowerplayButtons = new Dictionary<int, PowerplayButton>();
    private Vector3 pullButtonPosition;
    /// <summary>
    /// Deadline in realtime seconds; until InitMiniRound it is 0, so the timer shows 0.
    /// </summary>
    private float miniRoundEnd;

    /// <summary>
    /// The powerplays reach the reeling bars and the aim button through it.
    /// </summary>
    public new GameHudConnector connector
    {
        get { return base.connector; }
    }

    public GameHudWindow() : base("GUI/Game/GameHudWindow", ESortLayer.MAIN)
    {
        // Read in the constructor, before anything has moved the button, so this is its resting
        // position.
        pullButtonPosition = connector.pullButton.localPosition;
        GlobalManager.instance.GameHUD = this;
    }

    public void Start(RoomInfoResponse roomInfo)
    {
        foreach (var player in roomInfo.Players)
        {
            // Any player who is not me is shown as the enemy; with more than two players the last
            // such name stays.
            var nameText = Singleton<Player>.Get.IsMe(player.Id) ? connector.playerName : connector.enemyName;
            nameText.text = player.Name;
        }

        foreach (int id in Singleton<Minigame>.Get.selectedPowerplays)
        {
            GetPowerplayButton(id);
        }

        SetReelingZone(Singleton<Minigame>.Get.BaseReelZoneSize);
        Singleton<Minigame>.Get.currentPhase = Minigame.EPhase.PRECAST;
    }

    /// <summary>
    /// Adds a button for each powerplay the opponent brought; called again on rejoin, it adds none twice.
    /// </summary>
    public void OnNewFishPostitions(FisheryInit msg)
    {
        foreach (int id in msg.EnemyPowerplays)
        {
            GetEnemyPowerplayButton(id);
        }
    }

    public void InitMiniRound(int currentMiniround, int secondsToMiniroundEnd)
    {
        connector.roundText.text = currentMiniround.ToString();
        // Realtime ignores Time.timeScale; e.g. 30 seconds left at realtime 100 gives an end of
        // 130.
        miniRoundEnd = Time.realtimeSinceStartup + secondsToMiniroundEnd;
    }

    public PowerplayButton GetPowerplayButton(int id)
    {
        return GetButton(powerplayButtons, connector.powerplayButtons, id, false);
    }

    public PowerplayButton GetEnemyPowerplayButton(int id)
    {
        return GetButton(enemyPowerplayButtons, connector.enemyPowerplayButtons, id, true);
    }

    private PowerplayButton GetButton(Dictionary<int, PowerplayButton> buttons, Transform parent, int id, bool enemy)
    {
        PowerplayButton button;
        if (!buttons.TryGetValue(id, out button))
        {
            // Only a new id reaches this; the prefab must carry a PowerplayButton component.
            button = Object.Instantiate(Resources.Load<GameObject>(POWERPLAY_BUTTON), parent).GetComponent<PowerplayButton>();
            button.Init(id, enemy);
            buttons[id] = button;
        }

        return button;
    }

    public void ResetPullButtonPosition()
    {
        connector.pullButton.localPosition = pullButtonPosition;
    }

    public void SetLensesSize(float scale)
    {
        connector.lenses.localScale = Vector3.one * scale;
    }

    public void SetReelingZone(float size)
    {
        connector.reelingBarMe.zone.localScale = new Vector3(size, 1f, 1f);
    }

    public override void OnFinish()
    {
        // Undoes the constructor's assignment so the global reference no longer points at a
        // finished HUD.
        GlobalManager.instance.GameHUD = null;
        Singleton<Minigame>.Get.currentPhase = Minigame.EPhase.MENU;
    }

    public override void OnFreeze()
    {
    }

    public override void OnUnfreeze()
    {
    }

    public override void Update()
    {
        // Rounds up so a partial second still counts, e.g. 2.3 s left shows 3; the Max keeps a
        // passed deadline at 0 instead of a negative number.
        connector.timerText.text = Mathf.Max(0, Mathf.CeilToInt(miniRoundEnd - Time.realtimeSinceStartup)).ToString();
    }
}
