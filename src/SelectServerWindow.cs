/*
 * Builds a server picker window from a GUI resource path. Start adds one option button per
 * connection config, wires the reset-prefs button and the tutorial toggle, and copies the toggle's
 * current value into TutorialManager. When an option is clicked, ServerOption first connects to
 * its config; the follow-up action here then saves any typed player id under the auth key and
 * pushes the login window. The window lifecycle overrides do nothing.
 */
using UnityEngine;
using BottleClient;

public class SelectServerWindow : AWindow<SelectServerConnector>
{
    public SelectServerWindow() : base("GUI/SelectServer/SelectServer", ESortLayer.MAIN) { }

    public void Start()
    {
        var isProd = false;
        AddServerOption("MANGO DEV", new ConnectionConfig(
            "dev.servers.example",
            443,
            ssl: true,
            gatewayPath: "/bottle/8701"
        ));
        AddServerOption("localhost", new ConnectionConfig(
            "localhost",
            8701,
            ssl: false,
            gatewayPath: "/bottle/8702"));

        AddServerOption("Developer A", new ConnectionConfig(
            "10.6.2.114",
            8701,
            ssl: false,
            gatewayPath: "/bottle/8702"));

        AddServerOption("(old)dev-1", new ConnectionConfig(
            "dev.servers.example",
            443,
            ssl: true,
            gatewayPath: "/bottle/8719"));

        AddServerOption("(new)dev-2", new ConnectionConfig(
            "dev.servers.example",
            443,
            ssl: true,
            gatewayPath: "/bottle/8720"));

        AddServerOption("(test)dev-3", new ConnectionConfig(
            "dev.servers.example",
            443,
            ssl: true,
            gatewayPath: "/bottle/8721"));

        if (isProd)
        {
            AddServerOption("FIRST PLAYABLE", new ConnectionConfig(
           "dev.servers.example",
           443,
           ssl: true,
           gatewayPath: "/bottle/8702"
       ));
            AddServerOption("TESTER PARADISE", new ConnectionConfig(
            "dev.servers.example",
            443,
            ssl: true,
            gatewayPath: "/bottle/8703"));

            AddServerOption("Developer B", new ConnectionConfig(
                "10.6.2.71",
                8700,
                ssl: false,
                gatewayPath: "/bottle/8701"));

            AddServerOption("Developer C", new ConnectionConfig(
          "10.2.14.137",
          8700,
          ssl: false,
          gatewayPath: "/bottle/8701"));

            AddServerOption("Developer D", new ConnectionConfig(
                "10.6.2.192",
                8700,
                ssl: false,
                gatewayPath: "/bottle/8701"));

            AddServerOption("localhost", new ConnectionConfig(
                "localhost",
                8700,
                ssl: false,
                gatewayPath: "/bottle/8701"));

            AddServerOption("PRODUCTION B", new ConnectionConfig(
                "mobile-b.servers.example",
                443,
                gatewayPath: "/",
                ssl: true,
                isProd: true
            ));

            AddServerOption("PRODUCTION B", new ConnectionConfig(
                "mobile-b.servers.example",
                443,
                gatewayPath: "/",
                ssl: true,
                isProd: true
            ));
        }

        // The production entry is added last, after the development options.
        AddServerOption("Archery Production", new ConnectionConfig(
            "archery-mobile.servers.example",
            443,
            gatewayPath: "/",
            ssl: true,
            isProd: true
        ));

        // The toggle's state at Start is copied once; later changes reach TutorialManager through
        // the listener below.
        Singleton<TutorialManager>.Get.ftueEnabled = connector.ftueEnabled.isOn;
        // Clearing every PlayerPrefs key also removes an auth id saved by an earlier option click.
        this.connector.resetPlayerPrefsButton.onClick.AddListener(PlayerPrefs.DeleteAll);
        this.connector.ftueEnabled.onValueChanged.AddListener(value => Singleton<TutorialManager>.Get.ftueEnabled = value);
    }

    /// <summary>
    /// Instantiates the option prefab under the content transform with worldPositionStays false, so
    /// it takes the parent's local space, then hands the label, config and follow-up action to its
    /// ServerOption.
    /// </summary>
    private void AddServerOption(string serverName, ConnectionConfig config)
    {
        GameObject prefabInstance = Object.Instantiate(this.connector.serverChoicePrefab, this.connector.content, false);
        ServerOption so = prefabInstance.GetComponent<ServerOption>();
        
        so.Init(serverName, config, () =>
        {
            // The id field is read when the option is clicked, not when it is built; a blank or
            // whitespace-only entry leaves any saved id as it was.
            var playerId = connector.playerIdInput.text.Trim();
            if(playerId.Length > 0)
            {
                PlayerPrefs.SetString(Constants.AUTH_ID, playerId);
            }

            // The login window is pushed after ServerOption has already started the connection.
            Singleton<WindowManager>.Get.Push<LoginWindow>().Start();
        });
    }

    /// <summary>
    /// Update and the freeze, unfreeze and finish hooks are empty, so the window acts only through
    /// its button and toggle listeners.
    /// </summary>
    public override void Update() { }
    public override void OnFreeze() { }
    public override void OnUnfreeze() { }
    public override void OnFinish() { }
}
