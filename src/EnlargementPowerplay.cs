/*
 * Runs the Enlargement powerplay. When the player casts it, an effect appears, the lens size and
 * the reel zone double, and both return to 1× of the base size after GetModel.parameter seconds.
 * When the opponent casts it, only the effect appears for the same duration. Each cast starts two
 * coroutines on the powerplay manager: one ends the effect, and the other drives the button
 * counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnlargementPowerplay : Powerplay<EnlargementPowerplay>
{
    GameObject enlargementVfx;
    GameObject enemyEnlargementVFX;
    bool isReeling = false;

    GameObject VfxInstance
    {
        get
        {
            // Each read creates a new instance, so the getter is read once per activation and the
            // result is stored in a field that the end method destroys.
            return Object.Instantiate(GetPowerplayManager.enlargementPrefab);
        }
    }

    public override int Id
    {
        get { return 11; }
    }

    public override void OnOpponentPowerplay()
    {
        enemyEnlargementVFX = VfxInstance;
        // Each effect instance is destroyed when its powerplay ends.
        enemyEnlargementVFX.transform.position = new Vector3(0f, 0f, -5f);

        GetPowerplayManager.StartCoroutine(EndOpponentPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(EnemyPowerplayButton.PowerplayCounter(GetModel.parameter));
    }

    public override void OnOpponentPowerplayEnd()
    {
        GetPowerplayManager.RemoveOpponentPowerplay(Id);
        Object.Destroy(enemyEnlargementVFX);
    }

    public override void OnPowerplay()
    {
        enlargementVfx = VfxInstance;
        enlargementVfx.transform.position = new Vector3(0f, 0f, -9f);

        GlobalManager.instance.GameHUD.SetLensesSize(2f);

        // The zone is set from the base size rather than the current size, so applying it twice
        // still gives 2× and not 4×.
        Singleton<Minigame>.Get.SetReelZone(Singleton<Minigame>.Get.BaseReelZoneSize * 2f);
        GlobalManager.instance.GameHUD.SetReelingZone(Singleton<Minigame>.Get.BaseReelZoneSize * 2f);

        GetPowerplayManager.StartCoroutine(EndPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(PowerplayButton.PowerplayCounter(GetModel.parameter));
    }

    public override void OnPowerplayEnd()
    {
        GetPowerplayManager.RemovePlayerPowerplay(Id);
        Object.Destroy(enlargementVfx);
        // Restores the zone to exactly the base size, whatever it held before the powerplay.
        Singleton<Minigame>.Get.SetReelZone(Singleton<Minigame>.Get.BaseReelZoneSize * 1f);
        GlobalManager.instance.GameHUD.SetLensesSize(1f);

        GlobalManager.instance.GameHUD.SetReelingZone(Singleton<Minigame>.Get.BaseReelZoneSize * 1f);
    }

    public override void OpponentUpdate()
    {}

    public override void Update()
    {}

    IEnumerator EndPowerplayAfterDelay(float time)
    {
        yield return new WaitForSeconds(time);
        OnPowerplayEnd();
    }

    IEnumerator EndOpponentPowerplayAfterDelay(float time)
    {
        yield return new WaitForSeconds(time);
        OnOpponentPowerplayEnd();
    }
}
