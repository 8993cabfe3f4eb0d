/*
 * Runs the Freeze powerplay for both sides. Each side places a freeze effect on the UI canvas over
 * the frozen fish and holds a flag for GetModel.parameter seconds: isEnemyFreezed when the player
 * freezes the opponent, and isFreezed when the opponent freezes the player. While a freeze is
 * active, Update and OpponentUpdate move the effect to follow the fish's screen position. The end
 * methods clear the flag, remove the powerplay from the manager, and destroy the effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;
using UnityEngine.UI;

public class FreezePowerplay : Powerplay<FreezePowerplay>
{
    public bool isFreezed;
    public bool isEnemyFreezed;

    private GameObject freezeVfx;
    private GameObject enemyFreezeVfx;

    GameObject VfxInstance
    {
        get
        {
            // Creates a new prefab instance on each read.
            return GameObject.Instantiate(GetPowerplayManager.freezeVfxPrefab);
        }
    }

    public override int Id
    {
        get { return 1; }
    }

    public override void OnOpponentPowerplay()
    {
        GetPowerplayManager.StartCoroutine(EndOpponentPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(EnemyPowerplayButton.PowerplayCounter(GetModel.parameter));
    }

    public override void OnPowerplay()
    {
        GetPowerplayManager.StartCoroutine(EndPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(PowerplayButton.PowerplayCounter(GetModel.parameter));
    }

    public override void OnPowerplayEnd()
    {
        GetPowerplayManager.RemovePlayerPowerplay(Id);
        isEnemyFreezed = false;

        if (freezeVfx != null)
        {
            GameObject.Destroy(freezeVfx);
            freezeVfx = null;
        }
    }

    public override void OpponentUpdate()
    {
        // Follows the local fish only during the reeling phase, because before that the effect is
        // placed at a button in the end coroutine.
        if (Singleton<Minigame>.Get.currentPhase == Minigame.EPhase.REELING) 
        {
            enemyFreezeVfx.transform.localPosition = GuiUtils.WorldToCanvasPosition(Singleton<Minigame>.Get.GetFishWorldPosition(), Camera.main, Vector2.zero);
        }
    }

    public override void Update()
    {
        if (Singleton<Minigame>.Get.IsOpponentReeling)
        {
            freezeVfx.transform.localPosition = GuiUtils.WorldToCanvasPosition(Singleton<Minigame>.Get.GetEnemyFishWorldPosition(), Camera.main, Vector2.zero);
        }
    }


    public override void OnOpponentPowerplayEnd()
    {
        isFreezed = false;
        GetPowerplayManager.RemoveOpponentPowerplay(Id);

        if(enemyFreezeVfx != null)
        {
            GameObject.Destroy(enemyFreezeVfx);
            enemyFreezeVfx = null;
        }
    }

    IEnumerator EndPowerplayAfterDelay(float time)
    {
        freezeVfx = VfxInstance;

        // With false as the second argument, the effect keeps its prefab's local layout under the
        // canvas found by name, so localPosition is in canvas space.
        freezeVfx.transform.SetParent(GameObject.Find("Canvas").transform, false);

        if(Singleton<Minigame>.Get.IsOpponentReeling)
        {
            freezeVfx.transform.localPosition = GuiUtils.WorldToCanvasPosition(Singleton<Minigame>.Get.GetEnemyFishWorldPosition(), Camera.main, Vector2.zero);
        }

        isEnemyFreezed = true;
        yield return new WaitForSeconds(time);
        OnPowerplayEnd();
    }

    IEnumerator EndOpponentPowerplayAfterDelay(float time)
    {
        // The opponent's freeze is held back while the player is throwing or waiting for a catch.
        // The duration starts only after this loop ends, so the freeze can last longer than the
        // given time in total.
        while(Singleton<Minigame>.Get.currentPhase == Minigame.EPhase.THROWING || Singleton<Minigame>.Get.currentPhase == Minigame.EPhase.WAIT_FOR_CATCH)
        {
            yield return null;
        }

        enemyFreezeVfx = VfxInstance;

        enemyFreezeVfx.transform.SetParent(GameObject.Find("Canvas").transform, false);

        // Where the effect is placed depends on the phase: the aim button before casting or
        // pulling, the prefab's spot during targeting, and over the fish in any other phase.
        if(Singleton<Minigame>.Get.currentPhase == Minigame.EPhase.PRECAST || Singleton<Minigame>.Get.currentPhase == Minigame.EPhase.PREPULL)
        {
            enemyFreezeVfx.transform.position = GlobalManager.instance.GameHUD.connector.aimButton.transform.position;
        }
        else if(Singleton<Minigame>.Get.currentPhase == Minigame.EPhase.TARGETING)
        {
             //do nothing, stay at target button
        }
        else
        {
            enemyFreezeVfx.transform.localPosition =  GuiUtils.WorldToCanvasPosition(Singleton<Minigame>.Get.GetFishWorldPosition(), Camera.main, Vector2.zero);
        }

        isFreezed = true;
        yield return new WaitForSeconds(time);
        OnOpponentPowerplayEnd();
    }
}
