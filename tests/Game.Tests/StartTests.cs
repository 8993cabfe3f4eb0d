/*
 * Runs the start-up sequence through GameRun: login and the stored auth id, model download and
 * init, the consent and forced-update popups, and the connection-lost popup on drops and errors.
 * It also checks how response callbacks fire. Setup lambdas set what the run's server does, and a
 * persistent path handed to a second GameRun stands for a restart with saved state.
 */
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLogsInDownloadsTheModelInitialisesAndOpensTheMainScreen()
    {
        // The first model download fails and is tried again.
        using (var run = new GameRun(setup: s => s.modelFailures = 1))
        {
            // Login must store the server's auth id under Constants.AUTH_ID for the next start.
            Assert.Equal(1001, Singleton<Player>.Get.playerID);
            Assert.Equal("auth-1001", PlayerPrefs.GetString(Constants.AUTH_ID));
            Assert.NotEmpty(Singleton<Model>.Get.rooms);
            Assert.NotNull(run.Received<InitRequest>());
            Assert.Equal(1, Singleton<UnlocksManager>.Get.currentFisheryId);
        }
    }

    [Fact]
    public void ASecondStartSendsTheStoredAuthIdBack()
    {
        string path;
        using (var run = new GameRun())
        {
            // A first start logs in with an empty id.
            Assert.Equal("", run.Received<LoginRequest>().Id);
            path = run.persistentPath;
        }
        using (var run = new GameRun(persistentPath: path))
            Assert.Equal("auth-1001", run.Received<LoginRequest>().Id);
    }

    [Fact]
    public void TheConsentPopupHoldsInitUntilAcceptedOnce()
    {
        string path;
        using (var run = new GameRun(false, setup: s => s.gdprPopupEnabled = true))
        {
            GameRun.StepUntil(() => GameRun.Current is GDPRPopup);
            GameRun.Step(10);
            // After ten steps with the popup up, there is still no InitRequest.
            Assert.Null(run.Received<InitRequest>());
            GameObject.Find("Accept").GetComponent<Button>().OnPointerClick(null);
            GameRun.StepUntil(() => GameRun.Current is MainScreenWindow);
            path = run.persistentPath;
        }
        // Seen once: the next start goes straight to the main screen.
        using (new GameRun(persistentPath: path, setup: s => s.gdprPopupEnabled = true)) { }
    }

    [Fact]
    public void AnUpdateNeededShowsTheForcedUpdatePopupAndGoesNoFurther()
    {
        using (var run = new GameRun(false, setup: s => s.updateNeeded = true))
        {
            GameRun.StepUntil(() => GameRun.Current is ForcedUpdatePopup);
            GameRun.Step(10);
            Assert.IsType<ForcedUpdatePopup>(GameRun.Current);
            // The connection state stays NONE and no fishery is set.
            Assert.Equal(BottleClient.BottleClient.State.NONE, Singleton<ConnectionHandler>.Get.GetState());
            Assert.Equal(0, Singleton<UnlocksManager>.Get.currentFisheryId);
        }
    }

    /// <summary>
    /// Returns the text of the connection-lost popup, or null when none exists; tests step until it
    /// reads a given message or disappears.
    /// </summary>
    static string Lost()
    {
        var popup = Object.FindObjectOfType<ConnectionLostConnector>();
        return popup != null ? popup.message.text : null;
    }

    [Fact]
    public void ADropShowsRejoiningKeepsWhatMayWaitAndHidesOnReconnect()
    {
        using (var run = new GameRun())
        {
            run.Server.Pause();
            GameRun.StepUntil(() => Lost() == "CONNECTION LOST\nREJOINING ...");
            Singleton<ConnectionHandler>.Get.SendNotification(new Ping(), false);
            Singleton<ConnectionHandler>.Get.SendNotification(new PlayerRequest());
            run.Server.Resume();
            run.WaitReceived<PlayerRequest>();
            GameRun.StepUntil(() => Lost() == null);
            // The Ping sent with false must be dropped during the outage, while the PlayerRequest
            // sent with the default is delivered after resume.
            Assert.Null(run.Received<Ping>());
        }
    }

    [Fact]
    public void AnErrorRebuildsTheConnectionLogsInAgainAndLeavesTheRoom()
    {
        using (var run = new GameRun())
        {
            run.Server.Pause();
            GameRun.StepUntil(() => Lost() == "YOU HAVE DISCONNECTED!\nCHECK YOUR CONNECTION TO REJOIN");
            // The list is shared with the server, so it is cleared under its lock; only traffic
            // from the rebuilt connection is then checked.
            lock (run.Server.received) run.Server.received.Clear();
            run.Server.Resume();
            run.WaitReceived<LeaveRoomRequest>();
            Assert.Equal("auth-1001", run.Received<LoginRequest>().Id);
            GameRun.StepUntil(() => Lost() == null);

            // The callbacks registered at the start outlive the rebuilt connection.
            string logged = null;
            LogCallback log = (message, stack, type) => { if (message.Contains("no such room")) logged = message; };
            Application.logMessageReceived += log;
            run.Server.Push(new ServerErrorResponse { Error = "no such room" });
            GameRun.StepUntil(() => logged != null);
            // The handler is removed right away so later log output doesn't reach it; the message
            // must arrive wrapped in red colour tags.
            Application.logMessageReceived -= log;
            Assert.Equal("<color=red>no such room</color>", logged);
        }
    }

    [Fact]
    public void ARequestCallbackRunsOnceRegisteredOnesForEveryMessageUntilTheyUnregister()
    {
        using (var run = new GameRun())
        {
            var connection = Singleton<ConnectionHandler>.Get;
            int once = 0, every = 0, untilFirst = 0;
            connection.SendRequest<ServerErrorResponse>(new Ping(), r => once++);
            connection.RegisterResponseCallback<ServerErrorResponse>(r => every++, this);
            // Assigned null first so the lambda can refer to itself and unregister on its first
            // call.
            System.Action<ServerErrorResponse> selfRemoving = null;
            selfRemoving = r => { untilFirst++; connection.UnregisterResponseCallback(selfRemoving, run); };
            connection.RegisterResponseCallback(selfRemoving, run);
            for (int i = 0; i < 3; i++) run.Server.Push(new ServerErrorResponse());
            GameRun.StepUntil(() => every == 3);
            // Of three pushed responses, the SendRequest callback must see one, the registered
            // callback all three, and the self-removing callback one.
            Assert.Equal(1, once);
            Assert.Equal(1, untilFirst);
        }
    }
}
