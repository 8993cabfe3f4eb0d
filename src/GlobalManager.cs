using UnityEngine;
using UnityEngine.UI;
using Assets.Code.Analytics;

/// <summary>
/// Scene-wide object holding the game's shared parts; also the host of coroutines that must outlive
/// windows.
/// </summary>
public class GlobalManager : MonoBehaviour
{
    public static GlobalManager instance;

    public AppsFlyerAnalytics appsFlyer;
    public CanvasScaler CanvasScaler;
    public ColorController colorController = new ColorController();
    public Features features = new Features();
    public GameHudWindow GameHUD;
    public PowerPlayManager powerPlayManager;
    public PurchaseManager purchaseManager = new PurchaseManager();
    public SoundManager soundManager;
    public SpriteController spriteController;
    public Camera UICamera;

    private void Awake()
    {
        instance = this;
    }
}
