/*
 * Runs the Electric Eel powerplay for both sides. Each side shows an eel animation on a reeling
 * bar for GetModel.parameter seconds, and the matching button counter runs alongside it. When the
 * opponent casts it, isElectricEel and electricEelAggressionModifierEnabled stay true until it
 * ends, and GetAggression gives the looping value from the configured aggression curve. When the
 * player casts it, isEnemyElectricEel is set instead. Both end coroutines schedule the hide
 * animation so that it finishes exactly when the effect is removed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ElectricEelPowerplay : Powerplay<ElectricEelPowerplay>
{
    /// <summary>
    /// Looks up the curve on each access, using the model's electricEelAggressionCurve as the key,
    /// so changes to the model are picked up right away.
    /// </summary>
    private FishAggression EelAggression
    {
        get
        {
            return Singleton<Model>.Get.fishAggressions[Singleton<Model>.Get.electricEelAggressionCurve];
        }
    }

    public float AggressionIncreaseMultiplier
    {
        get
        {
            return EelAggression.aggressionIncreaseMultiplier;
        }
    }

    public bool electricEelAggressionModifierEnabled;

    public override int Id
    {
        get { return 7; }
    }

    public override void OnPowerplay()
    {
        GetPowerplayManager.StartCoroutine(EndPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(PowerplayButton.PowerplayCounter(GetModel.parameter));

        // The player's own cast sets the enemy flag, and the opponent's cast sets isElectricEel.
        isEnemyElectricEel = true;

        SoundManager.instance.PlaySingle(SoundManager.instance.electricEel);
    }

    public override void OnOpponentPowerplay()
    {
        isElectricEel = true;
        electricEelAggressionModifierEnabled = true;

        GetPowerplayManager.StartCoroutine(EndOpponentPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(EnemyPowerplayButton.PowerplayCounter(GetModel.parameter));

        SoundManager.instance.PlaySingle(SoundManager.instance.electricEel);
    }

    public override void OnOpponentPowerplayEnd()
    {
        isElectricEel = false;
        GetPowerplayManager.RemoveOpponentPowerplay(Id);

        // The pull button is reset before the aggression modifier is turned off.
        GlobalManager.instance.GameHUD.ResetPullButtonPosition();
        electricEelAggressionModifierEnabled = false;
    }
  
    public bool isElectricEel;
    public bool isEnemyElectricEel;

    IEnumerator EndOpponentPowerplayAfterDelay(float time)
    {
        // LINQ First throws if no clip has this exact name, so the clip name must match the
        // animator asset.
        float hideAnimationTime = GlobalManager.instance.GameHUD.connector.reelingBarMe.powerplayAnimator.runtimeAnimatorController.animationClips.First(x => x.name == "ElectricEelHide").length;

        GlobalManager.instance.GameHUD.connector.reelingBarMe.powerplayAnimator.SetBool("ElectricEelVisible", true);

        // Hides early by the clip's length, so the total time still equals the given time, for
        // example 8 s with a 0.5 s clip becomes 7.5 s visible and then 0.5 s hiding.
        yield return new WaitForSeconds(time - hideAnimationTime);

        GlobalManager.instance.GameHUD.connector.reelingBarMe.powerplayAnimator.SetBool("ElectricEelVisible", false);

        yield return new WaitForSeconds(hideAnimationTime);

        OnOpponentPowerplayEnd();
    }

    IEnumerator EndPowerplayAfterDelay(float time)
    {
        // This mirrors the opponent coroutine, but it uses the enemy reeling bar and the
        // "ElectricEelEnemyHide" clip.
        float hideAnimationTime = GlobalManager.instance.GameHUD.connector.reelingBarEnemy.powerplayAnimator.runtimeAnimatorController.animationClips.First(x => x.name == "ElectricEelEnemyHide").length;

        GlobalManager.instance.GameHUD.connector.reelingBarEnemy.powerplayAnimator.SetBool("ElectricEelVisible", true);

        yield return new WaitForSeconds(time - hideAnimationTime);

        GlobalManager.instance.GameHUD.connector.reelingBarEnemy.powerplayAnimator.SetBool("ElectricEelVisible", false);

        yield return new WaitForSeconds(hideAnimationTime);

        OnPowerplayEnd();
    }

    public override void OnPowerplayEnd()
    {
        isEnemyElectricEel = false;
        GetPowerplayManager.RemovePlayerPowerplay(Id);
    }

    public override void Update()
    {}

    public override void OpponentUpdate()
    {}

    private float amplitude = 0.1f;
    private float period = 50f;

    public float GetAggression()
    {
        FishAggression aggression = EelAggression;

        // The modulo loops the curve over real time, for example with a length of 4 and a time of
        // 10.5 it samples the curve at 2.5. Real time keeps moving while Time.timeScale is
        // changed.
        return aggression.curve.Evaluate(Time.realtimeSinceStartup % aggression.CurveLength);
    }
}
