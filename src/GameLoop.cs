/*
 * Boots the client and drives the per-frame update of the global singletons. Start stores the
 * instance, points the asset bundle manager at its platform folder, registers message codes,
 * clears the windows, connects with the production config and pushes the login window.
 * ConnectToServer wires the connection handler to a state-change callback; on ERROR that callback
 * tears the connection down, rebuilds it, logs in again and leaves any room. Update always ticks
 * the connection, windows and stats, and ticks room, chest, shop and league managers only once the
 * connection state is not NONE.
 */
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;
using BottleClient;
using Google.Protobuf;
using AssetBundles;

public class GameLoop : MonoBehaviour
{
    private static GameLoop instance;

    public const int VERSION_NUMBER = 4;

    private bool isConnected = false;

    /// <summary>
    /// Returns null until Start has run; ServerOption calls ConnectToServer through it.
    /// </summary>
    public static GameLoop Get
    {
        get { return instance; }
    }

    private void Start()
    {
        instance = this;

        UnityEngine.AndroidJNIHelper.debug = false;
        // The path is built as "/" + output path + "/" + platform name + "/", so it carries a
        // slash at both ends.
        string assetBundleDirectory = "/" + AssetBundles.Utility.AssetBundlesOutputPath + "/" + AssetBundles.Utility.GetPlatformName() + "/";
        AssetBundleManager.SetSourceAssetBundleDirectory(assetBundleDirectory);
        AssetBundleManager.Initialize();

        MessageCodeMap.Init(Com.Dorvoro.Mango.Pvp.Messages.PvpMessagesReflection.Descriptor);
        Singleton<WindowManager>.Get.Clear();

        var conf = new ConnectionConfig(
            "archery-mobile.servers.example",
            443,
            ssl: true,
            gatewayPath: "/"
            , isProd: true
        );
        ConnectToServer(conf);

        Singleton<WindowManager>.Get.Push<LoginWindow>().Start();
    }

    /// <summary>
    /// ServerOption can call this again after Start has already connected; each call re-initialises
    /// the handler and registers the callbacks again.
    /// </summary>
    public void ConnectToServer(ConnectionConfig config)
    {
        InitConnection(config);
        GlobalManager.instance.powerPlayManager.RegisterResponseCallback();
        FacebookManager.Get.Init();

        RegisterGlobalResponseCallbacks();
    }

    private void InitConnection(ConnectionConfig config)
    {
        // The config is captured in the state-change lambda, so an ERROR reconnect rebuilds the
        // handler with the same settings.
        Singleton<ConnectionHandler>.Get.Init(
            config,
            (prevState, state) => HandleConnectionStateChange(prevState, state, config),
            () => Singleton<ConnectionLost>.Get.ShowPopup("CONNECTION LOST"),
            () => Singleton<ConnectionLost>.Get.HidePopup()
        );
    }

    private void HandleConnectionStateChange(BottleClient.BottleClient.State prevState, BottleClient.BottleClient.State state, ConnectionConfig config)
    {
        isConnected = true;
        if (state == BottleClient.BottleClient.State.ERROR)
        {
            Singleton<ConnectionLost>.Get.ShowPopup("YOU HAVE DISCONNECTED!\nCHECK YOUR CONNECTION TO REJOIN");

            // The handler is disposed and re-initialised before the login request is sent, so that
            // request goes out on the new connection.
            Singleton<ConnectionHandler>.Get.Dispose();

            InitConnection(config);

            var req = LoginWindow.CreateLoginRequest();

            // Room state is cleared before logging in again; once the login answers, a leave
            // notification takes the player out of any room they were in.
            Singleton<RoomState>.Get.Reset();

            Singleton<ConnectionHandler>.Get.SendRequest<LoginResponse>(req, r =>
            {
                Singleton<ConnectionHandler>.Get.SendNotification(new LeaveRoomRequest(), true);
            });

            // The window stack returns to the main screen only when the minigame is past the menu
            // phase and the tutorial is not running.
            if(Singleton<Minigame>.Get.currentPhase != Minigame.EPhase.MENU && Singleton<TutorialManager>.Get.IsTutorial == false)
            {
                Singleton<WindowManager>.Get.PopUntil<MainScreenWindow>();
            }
        }
        else if(state == BottleClient.BottleClient.State.CONNECTING && prevState == BottleClient.BottleClient.State.CONNECTED)
        {
            Singleton<ConnectionLost>.Get.ShowPopup("CONNECTION LOST\nREJOINING ...");
        }
        else if(state == BottleClient.BottleClient.State.CONNECTED)
        {
            Singleton<ConnectionLost>.Get.HidePopup();
        }
    }

    void OnApplicationQuit()
    {
        Singleton<ConnectionHandler>.Get.Dispose();
    }

    void Update()
    {
        Singleton<ConnectionHandler>.Get.Update();
        Singleton<WindowManager>.Get.Update();
        Singleton<StatsManager>.Get.Update();
        // Room, chest, shop and league managers are not ticked while the handler state is NONE.
        if(Singleton<ConnectionHandler>.Get.GetState() != BottleClient.BottleClient.State.NONE)
        {
            Singleton<RoomState>.Get.Update();
            Singleton<ChestsManager>.Get.Update();
            Singleton<ShopManager>.Get.Update();
            Singleton<LeaguesManager>.Get.Update();
        }
    }

    private void RegisterGlobalResponseCallbacks()
    {
        Singleton<ConnectionHandler>.Get.RegisterResponseCallback<ServerErrorResponse>(OnServerErrorResponse, this);
    }

    private void OnServerErrorResponse(ServerErrorResponse response)
    {
        // Server errors are only logged, wrapped in rich-text red colour tags.
        Debug.Log("<color=red>" + response.Error + "</color>");
    }
}
