/*
 * Runs the Inktopus powerplay, which shows an ink animation on a reeling bar for
 * GetModel.parameter seconds. When the opponent casts it, isInktopus is set until the effect ends,
 * and Clairvoyant checks this flag to cancel it. Both end coroutines start the hide animation
 * early by that clip's length, so the effect is removed just as the hide animation finishes. The
 * button counter runs in parallel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InktopusPowerplay : Powerplay<InktopusPowerplay>
{
    public bool isInktopus;

    public override int Id
    {
        get { return 5; }
    }

    public override void OnOpponentPowerplay()
    {
        // The flag is set only for the opponent's cast, and the player's own cast leaves it
        // unchanged.
        isInktopus = true;

        GetPowerplayManager.StartCoroutine(EndOpponentPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(EnemyPowerplayButton.PowerplayCounter(GetModel.parameter));

        SoundManager.instance.PlaySingle(SoundManager.instance.inktopus);
    }

    public override void OnPowerplayEnd()
    {
        GetPowerplayManager.RemovePlayerPowerplay(Id);
    }

    public IEnumerator EndPowerplayAfterDelay(float time)
    {
        // LINQ First throws if no clip has this name. The clip length sets how long before the end
        // the hide animation starts.
        float hideAnimationTime = GlobalManager.instance.GameHUD.connector.reelingBarEnemy.powerplayAnimator.runtimeAnimatorController.animationClips.First(x => x.name == "InktopusEnemyHide").length;

        GlobalManager.instance.GameHUD.connector.reelingBarEnemy.powerplayAnimator.SetBool("InktopusVisible", true);

        // For example, with a time of 6 s and a 1 s clip, it stays visible for 5 s, then hides for
        // 1 s, and then ends.
        yield return new WaitForSeconds(time - hideAnimationTime);

        GlobalManager.instance.GameHUD.connector.reelingBarEnemy.powerplayAnimator.SetBool("InktopusVisible", false);

        yield return new WaitForSeconds(hideAnimationTime);

        OnPowerplayEnd();
    }

    public IEnumerator EndOpponentPowerplayAfterDelay(float time)
    {
        // This mirrors EndPowerplayAfterDelay, but it uses the player's own reeling bar and the
        // "InktopusHide" clip.
        float hideAnimationTime = GlobalManager.instance.GameHUD.connector.reelingBarMe.powerplayAnimator.runtimeAnimatorController.animationClips.First(x => x.name == "InktopusHide").length;

        GlobalManager.instance.GameHUD.connector.reelingBarMe.powerplayAnimator.SetBool("InktopusVisible", true);

        yield return new WaitForSeconds(time - hideAnimationTime);

        GlobalManager.instance.GameHUD.connector.reelingBarMe.powerplayAnimator.SetBool("InktopusVisible", false);

        yield return new WaitForSeconds(hideAnimationTime);

        OnOpponentPowerplayEnd();
    }

    public override void OnPowerplay()
    {
        GetPowerplayManager.StartCoroutine(EndPowerplayAfterDelay(GetModel.parameter));
        GetPowerplayManager.StartCoroutine(PowerplayButton.PowerplayCounter(GetModel.parameter));

        SoundManager.instance.PlaySingle(SoundManager.instance.inktopus);
    }

    public override void OnOpponentPowerplayEnd()
    {
        GetPowerplayManager.RemoveOpponentPowerplay(Id);
        isInktopus = false;
    }

    public override void Update()
    {

    }

    public override void OpponentUpdate()
    {

    }
}
