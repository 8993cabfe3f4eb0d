/*
 * One server button in the picker: Init sets its label and adds a click handler that starts the
 * load timer, connects through GameLoop and then runs the optional follow-up action.
 */
using BottleClient;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ServerOption : MonoBehaviour
{
    public Button button;
    public Text label;

    void Start()
    {
        // Records the real time at which this option starts as the game loading time.
        Singleton<StatsManager>.Get.gameLoadingTime = Time.realtimeSinceStartup;
    }

    public void Init(string label, ConnectionConfig config, Action onConnecting = null)
    {
        this.label.text = label;
        this.button.onClick.AddListener(() =>
        {
            // One specific host also caps the frame rate at 30 before connecting.
            if(config.host == "10.6.2.124")
            {
                Application.targetFrameRate = 30;
            }
            Singleton<StatsManager>.Get.Begin(StatsManager.GAME_LOAD_TIME);
            GameLoop.Get.ConnectToServer(config);
            if(onConnecting != null)
            {
                onConnecting();
            }
        });
    }
}
