/*
 * Gives the player a timed reveal of every fish silhouette, unless the opponent's Inktopus is
 * active, in which case it ends that Inktopus and then ends itself at once without revealing
 * anything. The reveal lasts GetModel.parameter seconds, counted by a coroutine on the powerplay
 * manager, which then calls OnPowerplayEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClairvoyantPowerplay : Powerplay<ClairvoyantPowerplay>
{
    public override int Id
    {
        get { return 4; }
    }

    public override void OnPowerplay()
    {
        // The Inktopus flag is set only while the opponent's Inktopus is running, so this branch
        // acts as a counter to it.
        if (Singleton<InktopusPowerplay>.Get.isInktopus)
        {
            Singleton<InktopusPowerplay>.Get.OnOpponentPowerplayEnd();
            OnPowerplayEnd();
        }
        else
        {
            foreach (FishSilhouette silhouette in Singleton<Minigame>.Get.fishSilhouettes)
            {
                silhouette.ShowAlways = true;
            }

            GetPowerplayManager.StartCoroutine(EndPowerplayAfterDelay(GetModel.parameter));
        }
    }

    public override void OnPowerplayEnd()
    {
        // Also runs in the Inktopus branch, where resetting ShowAlways just leaves the silhouettes
        // hidden.
        GetPowerplayManager.RemovePlayerPowerplay(Id);

        foreach (FishSilhouette silhouette in Singleton<Minigame>.Get.fishSilhouettes)
        {
            silhouette.ShowAlways = false;
        }
    }

    IEnumerator EndPowerplayAfterDelay(float time)
    {
        yield return new WaitForSeconds(time);
        OnPowerplayEnd();
    }

    public override void OnOpponentPowerplay()
    {
    }

    public override void OnOpponentPowerplayEnd()
    {
    }

    public override void Update()
    {
    }

    public override void OpponentUpdate()
    {
    }
}
