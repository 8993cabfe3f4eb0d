/*
 * Holds the state of one fishing round. LoadScene adds the game scene, and LoadFishery fetches the
 * room's fishery asset. OnFisheryLoaded then instantiates that asset and takes the camera, enemy
 * line, enemy lure, fishery and silhouette components from it. OnNewFishPostitions and
 * IsOpponentReeling read those fields, so they work only after OnFisheryLoaded has run. CreateFish
 * spawns a fish, and the caller stores it in fishAC or enemyFishAC for the position getters to
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using AssetBundles;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// State of the fishing round: the phase, the loaded fishery and its controllers, and the
/// opponent's line, lure and fish.
/// </summary>
public class Minigame : Singleton<Minigame>
{
    /// <summary>
    /// The round starts in MENU; within this class only StartDrag changes the phase.
    /// </summary>
    public enum EPhase { MENU, PRECAST, TARGETING, THROWING, WAIT_FOR_CATCH, PREPULL, REELING }

    private const string SCENE_NAME = "Game";
    private const string FISHERY_ASSET = "Fishery";
    /// <summary>
    /// Starting reel zone size. SetReelZone changes reelZoneSize, but BaseReelZoneSize always
    /// returns this constant.
    /// </summary>
    private const float BASE_REEL_ZONE_SIZE = 0.25f;

    public EPhase currentPhase = EPhase.MENU;
    public int[] selectedPowerplays = new int[0];

    public CameraAnimationController cameraAC;
    public RodLineAnimationController enemyRodLineAC;
    public LureAnimationController enemyLureAC;
    public FisheryAnimationController fisheryAC;
    public FishAnimationController fishAC;
    public FishAnimationController enemyFishAC;
    public List<FishSilhouette> fishSilhouettes = new List<FishSilhouette>();

    public float lastEnemyProgress;
    public float lastEnemyProgressTimestamp;
    public float prevEnemyProgress;

    private float reelZoneSize = BASE_REEL_ZONE_SIZE;

    public float BaseReelZoneSize
    {
        get { return BASE_REEL_ZONE_SIZE; }
    }

    public bool IsOpponentReeling
    {
        // True only while an opponent fish exists and the opponent's line is in the FIGHTING
        // state.
        get { return enemyFishAC != null && enemyRodLineAC.state == RodLineAnimationController.LineState.FIGHTING; }
    }

    /// <summary>
    /// The game scene is added to the open one, so the managers and windows stay alive.
    /// </summary>
    public AsyncOperation LoadScene()
    {
        return SceneManager.LoadSceneAsync(SCENE_NAME, LoadSceneMode.Additive);
    }

    public AssetBundleLoadAssetOperation LoadFishery(RoomModel room)
    {
        return AssetBundleManager.LoadAssetAsync(room.assetsBundle, FISHERY_ASSET, typeof(GameObject));
    }

    public void OnFisheryLoaded(GameObject fishery, Action onLoaded)
    {
        // Each controller is the first active match found in the new instance. Inactive
        // silhouettes are not collected, so they never take part in OnNewFishPostitions.
        var instance = UnityEngine.Object.Instantiate(fishery);
        cameraAC = instance.GetComponentInChildren<CameraAnimationController>();
        enemyRodLineAC = instance.GetComponentInChildren<RodLineAnimationController>();
        enemyLureAC = instance.GetComponentInChildren<LureAnimationController>();
        fisheryAC = instance.GetComponentInChildren<FisheryAnimationController>();
        fishSilhouettes = instance.transform.GetComponentsInChildren<FishSilhouette>().ToList();

        // Called last, so the callback sees every controller field already set.
        onLoaded();
    }

    /// <summary>
    /// One silhouette per spawned fish, each at a random point of the fishery; the rest are hidden.
    /// </summary>
    public void OnNewFishPostitions(FisheryInit msg)
    {
        // With 5 silhouettes and 3 fishes, silhouettes 0 to 2 are shown and 3 to 4 hidden. Fishes
        // beyond the silhouette count get nothing.
        for (int i = 0; i < fishSilhouettes.Count; i++)
        {
            bool used = i < msg.Fishes.Count;
            fishSilhouettes[i].gameObject.SetActive(used);
            if (used)
            {
                // The position comes from two random values in the range 0 to 1, not from the
                // message.
                fishSilhouettes[i].transform.position = fisheryAC.GetWorldPosition(UnityEngine.Random.value, UnityEngine.Random.value);
            }
        }
    }

    public FishAnimationController CreateFish(GameObject prefab, Vector3 position, Vector3 reelInPosition)
    {
        // The fish is created at the scene root, not under the fishery.
        var fish = UnityEngine.Object.Instantiate(prefab).GetComponent<FishAnimationController>();
        fish.transform.position = position;
        fish.reelInPosition = reelInPosition;
        return fish;
    }

    public void StartDrag()
    {
        currentPhase = EPhase.TARGETING;
    }

    public void SetReelZone(float size)
    {
        reelZoneSize = size;
    }

    public Vector3 GetFishWorldPosition()
    {
        // Needs fishAC to be set, for example to a fish returned by CreateFish.
        return fishAC.transform.position;
    }

    public Vector3 GetEnemyFishWorldPosition()
    {
        return enemyFishAC.transform.position;
    }
}
