/*
 * Applies an instant cleanse for either side: it spawns the shared cleanse effect, asks the
 * manager to clear the matching side's powerplays, and then ends itself in the same call. It has
 * no duration, and its update hooks do nothing.
 */
using UnityEngine;

public class CleansePowerplay : Powerplay<CleansePowerplay>
{
    GameObject cleanseVfx;
    GameObject enemyCleanseVfx;

    /// <summary>
    /// Each read creates a new instance of the manager's prefab, so read it once per activation.
    /// </summary>
    GameObject VfxInstance
    {
        get
        {
            return Object.Instantiate(GetPowerplayManager.cleansePrefab);
        }
    }

    public override int Id
    {
        get { return 10; }
    }

    public override void OnOpponentPowerplay()
    {
        enemyCleanseVfx = VfxInstance;
        // The opponent's effect sits at z -5 and the player's at z -9, so the two sides' effects
        // are placed at different depths.
        enemyCleanseVfx.transform.position = new Vector3(0f, 0f, -5f);

        GetPowerplayManager.CleanseOpponentsPowerplays();
        OnOpponentPowerplayEnd();
    }

    public override void OnOpponentPowerplayEnd()
    {
        GetPowerplayManager.RemoveOpponentPowerplay(Id);
        enemyCleanseVfx = null;
    }

    public override void OnPowerplay()
    {
        cleanseVfx = VfxInstance;
        cleanseVfx.transform.position = new Vector3(0f, 0f, -9f);

        GetPowerplayManager.CleansePowerplays();
        OnPowerplayEnd();
    }

    public override void OnPowerplayEnd()
    {
        GetPowerplayManager.RemovePlayerPowerplay(Id);
        cleanseVfx = null;
    }

    public override void OpponentUpdate()
    {}

    public override void Update()
    {}
}
