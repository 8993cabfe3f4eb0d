/*
 * Holds the Inspector references for a matchmaking screen: its UI elements, animators, timing
 * values and coin particle positions. Its only behaviour closes the matchmaking window through the
 * shared window manager.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Facebook.Unity;
using DG.Tweening;
using Google.Protobuf;

public class MatchmakingConnector : MonoBehaviour
{
    public ProgressBar progressBarProgress;
    public Text coinsSumText;
    public Button backButton;
    public Image roomLogo;
    /// <summary>
    /// Kept out of the Inspector; it starts false and nothing in this class changes it.
    /// </summary>
    [HideInInspector]
    public bool roomLeft = false;
    [Header("Player")]
    public Image playerAvatar;
    public Text playerTrophies;
    public Text playerName;
    public Text playerCoinsText;
    [Header("Opponent")]
    public Text opponentTrophies;
    public Text opponentName;
    public Text opponentCoinsText;

    public GameObject findingOpponentText;

    [Header("Animations")]
    public Animator windowAnimator;
    public Animator opponentTrophiesAnimator;
    public Animator coinsAnimator;
    public Animator backPanelAnimator;
    public Animator loopingAvatarsAnimator;
    public Transform avatarsContainer;

    /// <summary>
    /// The Range attributes limit Inspector editing of these delays to 0 through 5;
    /// delayAfterCoinsShown has no default, so it starts at 0.
    /// </summary>
    [Range(0, 5)]
    public float delayAfterCoinsShown;
    [Header("Animations intervals")]
    [Range(0, 5)]
    public float delayBeforeCoins = 0.8f;
    [Range(0, 5)]
    public float transferingCoinsTime = 2f;
    [Range(0, 5)]
    public float delayAfterCoinsTransfered = 1f;

    [Header("Particles")]
    public Transform coinStart1;
    public Transform coinStart2;
    public Transform coinMiddle1;
    public Transform coinMiddle2;
    public Transform coinEnd;

    /// <summary>
    /// Pops MatchmakingWindow from WindowManager.Get; nothing in this class calls it.
    /// </summary>
    public void LeaveMatchmakingWindow()
    {
        WindowManager.Get.Pop<MatchmakingWindow>();
    }
}
