/*
 * Debug button that replays the powerplay display objects. Clicking it hides each listed object,
 * waits one frame, makes sure each has a bezier path follower aimed at the middle transform, and
 * then shows each one again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class PowerplayTestButton : MonoBehaviour 
{
    public GameObject[] powerplays;
    public Transform middle;

    public void Start()
    {
        GetComponent<Button>().onClick.SetListener(() =>
        {
            StartCoroutine(ShowPowerplays());
        });
    }

    IEnumerator ShowPowerplays()
    {
        //hide all
        foreach(var powerplay in powerplays)
        {
            powerplay.SetActive(false);
        }

        // The one-frame wait between hiding and showing makes the objects go through a real
        // disable and re-enable cycle.
        yield return null;

        foreach (var powerplay in powerplays)
        {
            var bezier = powerplay.GetComponent<FollowPathBezierPoint>();

            if(bezier == null)
            {
                // The component is added only when it is missing, so repeated clicks reuse the
                // same follower.
                bezier = powerplay.AddComponent<FollowPathBezierPoint>();
            }
            bezier.point = middle;

            powerplay.SetActive(true);
        }
    }

}
