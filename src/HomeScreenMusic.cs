/*
 * Starts the main-screen music whenever this object is enabled and stops the music source whenever
 * it is disabled.
 */
using UnityEngine;

public class HomeScreenMusic : MonoBehaviour
{
    void Start()
    {
    }

    void OnEnable()
    {
        GlobalManager.instance.soundManager.PlayMusic(GlobalManager.instance.soundManager.mainScreenMusic);
    }

    void OnDisable()
    {
        GlobalManager.instance.soundManager.StopMusic();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
