/*
 * Runs the startup handshake. Start sends a login request, and the response stores the player and
 * its auth id; a coroutine then fetches the model JSON, retrying every second until it succeeds.
 * After the model is parsed, the window manager is initialised, an optional GDPR popup is shown
 * and an init request is sent. The init response either forces an update or initialises the game
 * managers, and Update opens the main screen once RoomState reports readyToInit.
 */
using System;
using System.Collections;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using UnityEngine;
using UnityEngine.Networking;
using LoginResponse = Com.Dorvoro.Roommultiplayer.Messages.LoginResponse;

public class LoginWindow : AWindow<LoginConnector>
{
    public LoginWindow() : base("GUI/Login/LoginWindow", ESortLayer.MAIN)
    {
        hasBlend = false;
    }

    public void Start()
    {
        SendLoginRequest();
    }

    #region Login Request

    public static LoginRequest CreateLoginRequest()
    {
        // The stored id is the AuthId saved from an earlier login response, so a returning device
        // logs in as the same player.
        string id = PlayerPrefs.GetString(Constants.AUTH_ID);
        string name = PlayerPrefs.GetString("PlayerName");

        return new LoginRequest
        {
            Id = id,
            Name = name,
            GameId = "default",
            AppVersionId = Application.version,
            Device = GetDeviceInfo(),
            Os = SystemInfo.operatingSystem,
            OsType = GetOperatingSystemType()
        };
    }

    public static string GetOperatingSystemType()
    {
        // Returns the same value on every platform.
        return "android";
    }

    public static LoginRequest.Types.Device GetDeviceInfo()
    {
        return new LoginRequest.Types.Device
        {
            DeviceModel = SystemInfo.deviceModel,
            GraphicsMemorySize = SystemInfo.graphicsMemorySize,
            GraphicsShaderLevel = SystemInfo.graphicsShaderLevel,
            ProcessorCount = SystemInfo.processorCount,
            ProcessorFrequency = SystemInfo.processorFrequency,
            SystemMemorySize = SystemInfo.systemMemorySize,
            ScreenWidth = Screen.width,
            ScreenHeight = Screen.height,
            DeviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier
        };
    }

    private void SendLoginRequest()
    {
        LoginRequest request = CreateLoginRequest();
        Singleton<ConnectionHandler>.Get.SendRequest<LoginResponse>(request, OnLoginResponse);
        // Social authentication starts at once and does not wait for the login response.
        Singleton<SocialManager>.Get.AuthenticateSocial(true, true);
    }

    private void OnLoginResponse(LoginResponse msg)
    {
        Debug.Log($"LoginResponse received, I AM {msg.Player.Id}");
        Singleton<Player>.Get.Init(msg.Player);
        GlobalManager.instance.appsFlyer.Login(msg.Player.Id.ToString(), msg.Registration);
        // Saved so the next CreateLoginRequest sends it back.
        PlayerPrefs.SetString(Constants.AUTH_ID, msg.Player.AuthId);
        // The model download runs as a coroutine hosted by GlobalManager.instance.
        GlobalManager.instance.StartCoroutine(ModelRequest(msg));
    }

    private IEnumerator ModelRequest(LoginResponse msg)
    {
        string modelPath = msg.ModelUrl;
        if (Singleton<ConnectionHandler>.Get.config.isProductionServer)
        {
            // On production only the part from the first slash is kept, e.g. "host:80/model"
            // becomes "/model", and the configured host is put in front.
            modelPath = msg.ModelUrl.Substring(msg.ModelUrl.IndexOf('/'));
        }
        string modelUrl = "http://" + Singleton<ConnectionHandler>.Get.config.host + modelPath;
        using (UnityWebRequest request = new UnityWebRequest(modelUrl, UnityWebRequest.kHttpVerbPOST))
        {
            request.SetRequestHeader("Content-Type", "application/json");
            request.downloadHandler = new DownloadHandlerBuffer();
            // The body is a fixed JSON get call with empty params.
            request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes("{\"method\":\"get\",\"params\":{}}"));

            // If the request fails, it is sent again a second later, so init waits for the model.
            yield return request.Send();

            if (!request.isError)
            {
                Model.ParseJson(request.downloadHandler.text);
                Singleton<WindowManager>.Get.Init(new Blend());
                // GDPR_SEEN reads 0 when never set, so the popup shows until that flag is stored;
                // SendInitRequest is handed to the popup instead of being called here.
                if (Singleton<Model>.Get.gdprPopupEnabled && PlayerPrefs.GetInt(Constants.GDPR_SEEN, 0) == 0)
                {
                    Singleton<WindowManager>.Get.Push<GDPRPopup>().Start(SendInitRequest);
                }
                else
                {
                    SendInitRequest();
                }
            }
            else
            {
                yield return new WaitForSeconds(1f);
                GlobalManager.instance.StartCoroutine(ModelRequest(msg));
            }
        }
    }

    private void SendInitRequest()
    {
        InitRequest request = new InitRequest
        {
            Version = GameLoop.VERSION_NUMBER
        };

        Singleton<ConnectionHandler>.Get.SendRequest<InitResponse>(request, OnInitResponse);
    }

    private void OnInitResponse(InitResponse msg)
    {
        // An outdated client gets the forced update popup and the connection is disposed, so no
        // manager is initialised.
        if (msg.UpdateNeeded)
        {
            Singleton<WindowManager>.Get.Push<ForcedUpdatePopup>().Start();
            Singleton<ConnectionHandler>.Get.Dispose();
            return;
        }

        Singleton<StatsManager>.Get.Init();
        Singleton<UnlocksManager>.Get.Init(msg.Unlocks);
        Singleton<ChestsManager>.Get.Init(msg.Chests);
        Singleton<GearManager>.Get.Init(msg.Gear);
        GlobalManager.instance.powerPlayManager.Init(msg.PowerplayUpdate);
        Singleton<ShopManager>.Get.Init(msg.Shop);
        Singleton<LeaguesManager>.Get.Init(msg.League);
        Singleton<RoomState>.Get.Init(msg.MatchRejoin);
        MangoMaskedGraphic.UICamera = GlobalManager.instance.UICamera;
        GlobalManager.instance.purchaseManager.Init();
    }

    #endregion

    public override void Update()
    {
        // Without a match to rejoin, the init response leaves readyToInit set: the main screen opens.
        if (Singleton<RoomState>.Get.readyToInit)
        {
            // Cleared before the push, so the main screen is pushed only once each time the flag
            // is set.
            Singleton<RoomState>.Get.readyToInit = false;
            Singleton<WindowManager>.Get.Push<MainScreenWindow>();
        }
    }

    /// <summary>
    /// These lifecycle overrides are left empty; the flow runs through the response callbacks and
    /// Update.
    /// </summary>
    public override void OnFreeze()
    {
		
    }

    public override void OnUnfreeze()
    {
		
    }

    public override void OnFinish()
    {
		
    }
}
