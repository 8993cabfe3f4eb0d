/*
 * Tracks the local player's room membership and puts join and leave requests to the server in
 * order. At most one request is in flight (pendingRequest) and at most one waits behind it
 * (enqueuedRequest); each join, round-join or leave response goes through ProcessResponse, which
 * checks the type, promotes the queued request and sends it. Init rebuilds a match after a rejoin
 * by loading the scene and fishery in coroutines, then restoring the HUD and the opponent's rod
 * and fish. Update pings once a second while in a room and counts down the opponent rejoin timer.
 */
using UnityEngine;
using UnityEngine.Assertions;
using Com.Dorvoro.Roommultiplayer.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;
using BottleClient;
using Google.Protobuf;
using System;
using AssetBundles;
using System.Collections;
using System.Linq;

public class RoomState : Singleton<RoomState>
{
    /// <summary>
    /// Defaults to 1 and is only overwritten by Init on rejoin; JoinRoom takes its own id argument.
    /// </summary>
    public int chosenRoomId = 1;
    /// <summary>
    /// Null means not in a room; InRoom, LeaveRoom and the ping in Update all key off it.
    /// </summary>
    public long? CurrentRoomId;

    /// <summary>
    /// Holds at most one waiting request; a later Join replaces it, and LeaveRoom may replace or
    /// drop it.
    /// </summary>
    private IMessage enqueuedRequest;
    private IMessage pendingRequest;
    public bool opponentReady;
    public int playersNum;

    private float lastPingTime;
    /// <summary>
    /// Zero means not paused; otherwise it is the real time at which the opponent's pause began.
    /// </summary>
    private float matchPausedTime;

    /// <summary>
    /// Set only when a rejoin message carries no room info.
    /// </summary>
    public bool readyToInit;
    
    /// <summary>
    /// Callbacks are registered in the constructor, so the ConnectionHandler singleton is reached
    /// as soon as RoomState is first created.
    /// </summary>
    public RoomState()
    {
        RegisterCallbacks();
    }

    private void RegisterCallbacks()
    {
        var conn = Singleton<ConnectionHandler>.Get;
        conn.RegisterResponseCallback<LeaveRoomResponse>(OnLeaveRoomResponse, this);
        conn.RegisterResponseCallback<JoinRoomResponse>(OnJoinRoomResponse, this);
        conn.RegisterResponseCallback<JoinRoundResponse>(OnJoinRoundResponse, this);
        conn.RegisterResponseCallback<KickedOut>(OnKickedOut, this);
        conn.RegisterResponseCallback<EndRoundMessage>(OnEndRound, this);
        conn.RegisterResponseCallback<OpponentReady>(OnOpponentReady, this);
        conn.RegisterResponseCallback<MatchPaused>(OnMatchPaused, this);
        conn.RegisterResponseCallback<RoomInfoResponse>(OnRoomInfo, this);		
    }

    public void Reset()
    {
        this.CurrentRoomId = null;
        this.enqueuedRequest = null;
        this.pendingRequest = null;
        this.opponentReady = false;
        this.matchPausedTime = 0;
        
        // playersNum, chosenRoomId and readyToInit are not cleared; only the request and room
        // fields above are, before the callbacks are registered anew.
        Singleton<ConnectionHandler>.Get.UnregisterAllCallbacks(this);
        this.RegisterCallbacks();
    }

    public void Init(MatchRejoin msg)
    {
        // With no room info there is no match to restore, so readyToInit is flagged and nothing
        // else changes.
        if (msg.RoomInfo == null)
        {
            readyToInit = true;
            return;
        }

        Singleton<Minigame>.Get.selectedPowerplays = msg.SelectedPowerplays.ToArray();
        CurrentRoomId = msg.RoomInfo.RoomInstanceId;
        Singleton<GearManager>.Get.SetOpponentGearPreset(msg.OpponentInfo.Reel, msg.OpponentInfo.Rod,
            msg.OpponentInfo.Rod);

        // The rooms lookup uses msg.RoomId; a missing id throws before chosenRoomId is
        // updated.
        var roomModel = Singleton<Model>.Get.rooms[msg.RoomId];
        chosenRoomId = msg.RoomId;

        // The lambda is passed on to Minigame.OnFisheryLoaded only after both the scene load and
        // the fishery load report done.
        GlobalManager.instance.StartCoroutine(LoadSceneCo(roomModel, () =>
        {
            var cam = Singleton<Minigame>.Get.cameraAC;
            cam.FirstPersonView(true);
            // Setting Progress to 1 puts the camera transition at its end point instead of
            // animating towards it.
            cam.transitioner.Progress = 1f;

            var mainWind = Singleton<WindowManager>.Get.Push<MainScreenWindow>();
            // The main screen is pushed but hidden, and the HUD is pushed after it, so the HUD
            // sits on top of it in the stack.
            mainWind.Visible = false;

            TopBarView.Get.Visible = false;
            BottomBarView.Get.Visible = false;
            
            var gameHudWindow = Singleton<WindowManager>.Get.Push<GameHudWindow>();
            gameHudWindow.Start(msg.RoomInfo);
            gameHudWindow.OnNewFishPostitions(msg.FisheryInit);
            // Fish positions and the miniround are applied here and again one frame later in
            // InitMinigame.
            gameHudWindow.InitMiniRound(msg.CurrentMiniround, msg.SecondsToMiniroundEnd);
            GlobalManager.instance.StartCoroutine(InitMinigame(gameHudWindow, msg));           
        }));
    }

    IEnumerator LoadSceneCo(RoomModel roomModel, Action OnSceneLoaded)
    {
        AsyncOperation op = Singleton<Minigame>.Get.LoadScene();
        // Polls once per frame until the scene load is done, then does the same for the fishery
        // asset.
        while (!op.isDone)
        {
            yield return null;
        }

        var fisheryOp = Singleton<Minigame>.Get.LoadFishery(roomModel);
        while (!fisheryOp.IsDone())
        {
            yield return null;
        }


        Singleton<Minigame>.Get.OnFisheryLoaded(fisheryOp.GetAsset<GameObject>(), OnSceneLoaded);

        GlobalManager.instance.soundManager.PlayFisheryMusic(roomModel);
    }

    IEnumerator InitMinigame(GameHudWindow wnd, MatchRejoin msg)
    {
        // Waits one frame after the scene callback before forcing the camera transition with a
        // manual LateUpdate call.
        yield return null;

        var minigame = Singleton<Minigame>.Get;
        var cameraAC = minigame.cameraAC;
        cameraAC.transitioner.LateUpdate();

        wnd.OnNewFishPostitions(msg.FisheryInit);
        wnd.InitMiniRound(msg.CurrentMiniround, msg.SecondsToMiniroundEnd);
        Debug.Log("Rejoin: seconds to miniround end " + msg.SecondsToMiniroundEnd);
        
        minigame.OnNewFishPostitions(msg.FisheryInit);

        var opponentState = msg.OpponentInfo.State;
        Debug.Log("Rejoin: opponent phase: " + opponentState);
        // The opponent state is an int compared against the Phase enum; only FIGHT/CATCH and
        // FISHING restore the enemy rod, and any other phase leaves it untouched.
        if (opponentState == (int)Phase.FIGHT || opponentState == (int)Phase.CATCH)
        {
            minigame.enemyRodLineAC.LureAttach(Vector3.zero);
            minigame.enemyLureAC.AttachToLine();

            // The throw target comes from two Random.value draws in 0..1, mapped through the
            // fishery's GetWorldPosition.
            minigame.enemyRodLineAC.ThrowTargetPosition = minigame.fisheryAC.GetWorldPosition(UnityEngine.Random.value, 
                UnityEngine.Random.value);
            minigame.enemyRodLineAC.Follow(minigame.enemyLureAC.gameObject);

            minigame.enemyRodLineAC.SwitchState(RodLineAnimationController.LineState.FIGHTING);
            minigame.enemyRodLineAC.lineInWater = true;

            var fishModel = Singleton<Model>.Get.GetFishModel(msg.OpponentInfo.Fish.FishId);
            var roomModel = Singleton<Model>.Get.rooms[msg.RoomId];
            // The fish prefab loads asynchronously from the room's bundle, so enemyFishAC may be
            // set only after the lines below have run.
            AssetBundleManager.GetAsset<GameObject>(roomModel.assetsBundle, fishModel.prefab,
                prefab =>
                {
                    minigame.enemyFishAC = minigame.CreateFish(prefab, minigame.enemyRodLineAC.ThrowTargetPosition,
                        minigame.fisheryAC.fishEnemyReelInTransform.position);
                });
            minigame.enemyLureAC.FishFightAnimation();
            // we do 1/4 of the fight where exactly we throwTarget, because we don't know how far it is. 
            minigame.lastEnemyProgress = 0.25f;
            minigame.lastEnemyProgressTimestamp = Time.realtimeSinceStartup;
            minigame.prevEnemyProgress = 0.25f;
        }
        else if (opponentState == (int)Phase.FISHING)
        {
            minigame.enemyRodLineAC.SwitchState(RodLineAnimationController.LineState.WAIT_FOR_FIGHTING);
            minigame.enemyRodLineAC.ThrowTargetPosition = minigame.fisheryAC.GetWorldPosition(UnityEngine.Random.value,
                UnityEngine.Random.value);
        }
    }

    private void OnRoomInfo(RoomInfoResponse msg)
    {
        playersNum = msg.Players.Count;
    }

    private void OnMatchPaused(MatchPaused msg)
    {
        // While paused, Update derives the remaining rejoin time from matchPausedTime; unpausing
        // resets it to 0, which stops that countdown.
        if (msg.IsPaused)
        {
            this.matchPausedTime = Time.realtimeSinceStartup;
            Singleton<OpponentConnectionLost>.Get.ShowPopup(msg.PlayerName);
        }
        else
        {
            this.matchPausedTime = 0;
            Singleton<OpponentConnectionLost>.Get.HidePopup();
        }
    }

    private void OnOpponentReady(OpponentReady msg)
    {
        this.opponentReady = true;
    }

    private void OnEndRound(EndRoundMessage msg)
    {
        this.opponentReady = false;
    }

    /// <summary>
    /// The queued request is checked first because it is the next one to be sent; only when nothing
    /// is queued does the in-flight request decide.
    /// </summary>
    public bool IsJoinPending()
    {
        if (this.enqueuedRequest != null)
        {
            return this.enqueuedRequest is JoinRoomRequest || this.enqueuedRequest is JoinRoundRequest;
        }

        return this.pendingRequest is JoinRoomRequest || this.pendingRequest is JoinRoundRequest;
    }

    public bool IsLeavePending()
    {
        if (this.enqueuedRequest != null)
        {
            return this.enqueuedRequest is LeaveRoomRequest;
        }

        return this.pendingRequest is LeaveRoomRequest;
    }

    private void OnKickedOut(KickedOut msg)
    {
        Debug.Log("Kicked out: " + msg.PlayerId);
        // Only a kick of the local player clears room state; the opponent-lost popup is hidden
        // either way.
        if (msg.PlayerId == Singleton<Player>.Get.playerID)
        {
            this.CurrentRoomId = null;
            this.enqueuedRequest = null;
            this.pendingRequest = null;
        }

        Singleton<OpponentConnectionLost>.Get.HidePopup();
    }

    private void OnJoinRoundResponse(JoinRoundResponse msg)
    {
        this.ProcessResponse(msg, typeof(JoinRoundRequest));
    }

    private void OnJoinRoomResponse(JoinRoomResponse msg)
    {
        if (msg.Result)
        {
            // The new room id is read back from the pending JoinRoomRequest.
            this.CurrentRoomId = (long)(this.pendingRequest as JoinRoomRequest).Id;
        } else
        {
            this.CurrentRoomId = null;
        }
        this.ProcessResponse(msg, typeof(JoinRoomRequest));
    }

    private void OnLeaveRoomResponse(LeaveRoomResponse msg)
    {
        // Clears the room id on every leave response, even though LeaveRoom already cleared it
        // when sending.
        this.CurrentRoomId = null;
        this.ProcessResponse(msg, typeof(LeaveRoomRequest));
    }

    /// <summary>
    /// Throws if the pending request's type differs from the expected one; a null pending request
    /// skips the check. The queued request then becomes pending and is sent, or pending becomes
    /// null when nothing is queued. Example: with Leave pending and JoinRoom queued, the leave
    /// response makes JoinRoom pending and sends it.
    /// </summary>
    private void ProcessResponse(IMessage msg, Type expectedType)
    {
        if (this.pendingRequest != null && this.pendingRequest.GetType() != expectedType)
        {
            throw new Exception("Request sent " + this.pendingRequest.GetType() 
                + " but received " + expectedType);
        }

        this.pendingRequest = this.enqueuedRequest;
        if (this.enqueuedRequest != null)
        {
            Singleton<ConnectionHandler>.Get.SendNotification(this.enqueuedRequest, true);
            this.enqueuedRequest = null;
        }
    }

    public void JoinRoom(int roomId)
    {
        var req = new JoinRoomRequest
        {
            Id = roomId
        };
        this.Join(req);
        // opponentReady is cleared after the request is sent or queued; if Join throws, it keeps
        // its old value.
        this.opponentReady = false;
    }

    public void PlayerReady()
    {        
        if (this.InRoom)
        {
            var req = new PlayerReady();
            Singleton<ConnectionHandler>.Get.SendNotification(req, true);
        }
    }

    public bool InRoom
    {
        get { return this.CurrentRoomId != null; }
    }

    public void JoinRound()
    {
        // A round can be joined only while CurrentRoomId is set.
        if(!this.InRoom)
        {
            throw new Exception("Cannot join round.");
        }

        var req = new JoinRoundRequest();
        this.Join(req);
    }

    private void Join(IMessage msg)
    {
        // With nothing in flight the join is sent now; with a join in flight it throws; with a
        // leave in flight it is queued, replacing any queued request.
        if (this.pendingRequest == null)
        {
            Singleton<ConnectionHandler>.Get.SendNotification(msg, true);
            this.pendingRequest = msg;
        } else if (this.pendingRequest is JoinRoomRequest || this.pendingRequest is JoinRoundRequest)
        {
            throw new Exception("Another join operation is still in progress");
        } else
        {
            this.enqueuedRequest = msg;
        }
    }

    public void LeaveRoom()
    {
        // Not being in a room means there is nothing to leave; this also covers a leave already
        // sent, since sending clears the id.
        if (this.CurrentRoomId == null)
        {
            return;
        }

        LeaveRoomRequest req = new LeaveRoomRequest();
        if (this.pendingRequest == null)
        {
            // The id is cleared when the request is sent, not on the response, so InRoom turns
            // false at once.
            Singleton<ConnectionHandler>.Get.SendNotification(req, true);
            this.CurrentRoomId = null;
            this.pendingRequest = req;
        } else if (this.pendingRequest is LeaveRoomRequest)
        {
            // With a leave already in flight a second one is not sent, and any queued request is
            // dropped so nothing follows that leave.
            this.enqueuedRequest = null;
        } else
        {
            // A join is in flight, so the leave is queued and goes out once that join's response
            // arrives.
            this.enqueuedRequest = req;
        }
    }

    public void Update()
    {
        // Pings at most once per second of real time, and only while in a room.
        if(this.CurrentRoomId != null && 
            this.lastPingTime + 1.0f < Time.realtimeSinceStartup)
        {
            lastPingTime = Time.realtimeSinceStartup;

            Singleton<ConnectionHandler>.Get.SendNotification(new Ping(), false);

            // The rejoin countdown refreshes on the same once-per-second tick. Example: a 30 s
            // timeout and a pause 12.4 s ago leave 17.6 s, shown as 17; at 0 or less the popup is
            // hidden.
            if(this.matchPausedTime > 0)
            {
                var timeout = Singleton<Model>.Get.rejoinTimeout;
                var pausedTime = Time.realtimeSinceStartup - this.matchPausedTime;
                var timeLeft = timeout - pausedTime;
                if(timeLeft > 0)
                {
                    Singleton<OpponentConnectionLost>.Get.UpdateTimer((int)timeLeft);
                }
                else
                {
                    Singleton<OpponentConnectionLost>.Get.HidePopup();
                }
            }
        }
    }
}
