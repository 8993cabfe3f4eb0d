// Stand-in for the game server: keeps its players' state in memory, serves the model on POST /model
// and answers the client's requests over a WebSocket on 127.0.0.1, framed through MessageCodeMap.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BottleClient;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using Google.Protobuf;

public partial class GameServer : IDisposable
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8701;
        using (var server = new GameServer(port))
        {
            Console.WriteLine("Game server stand-in listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>The players by auth id; a login picks which one is `player`, an unknown id gets auth-1001's.</summary>
    public readonly Dictionary<string, PlayerMessage> players = new Dictionary<string, PlayerMessage>
    {
        ["auth-1001"] = new PlayerMessage { Id = 1001, Name = "Angler", Gold = 500, HardCurrency = 20, AuthId = "auth-1001", ChangeNameLeft = 1 },
        ["auth-2002"] = new PlayerMessage { Id = 2002, Name = "Rival", Trophies = 120, AuthId = "auth-2002" }
    };
    private string authId = "auth-1001";
    public PlayerMessage player => players[authId];
    public readonly List<IMessage> received = new List<IMessage>();
    public bool registered;
    public bool updateNeeded;
    /// <summary>How many of the next model downloads fail with 503.</summary>
    public int modelFailures;
    /// <summary>The match the next init response hands back for a rejoin; none when null.</summary>
    public MatchRejoin rejoin;
    /// <summary>Powerplay charges by powerplay id: two of each to start with.</summary>
    public readonly Dictionary<int, int> charges = new Dictionary<int, int> { [1] = 2, [4] = 2, [5] = 2, [7] = 2, [10] = 2, [11] = 2 };
    /// <summary>The player's duel chests: one locked, one opening until chestOpens.</summary>
    public readonly ChestsResponse chests = new ChestsResponse { DuelChests = { new Chest(), new Chest { IsOpening = true } } };
    public DateTime chestOpens = DateTime.UtcNow.AddSeconds(30);
    /// <summary>The league position the player last saw (0: none yet) and a season result not yet seen.</summary>
    public int lastSeenPosition;
    public LeagueUpdate.Types.SeasonEnd seasonEnd;

    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<Type, Func<IMessage, IEnumerable<IMessage>>> handlers = new Dictionary<Type, Func<IMessage, IEnumerable<IMessage>>>();
    private readonly ConcurrentDictionary<WebSocket, SemaphoreSlim> sockets = new ConcurrentDictionary<WebSocket, SemaphoreSlim>();
    private readonly string model = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "model.json"));

    public GameServer(int port)
    {
        MessageCodeMap.Init(PvpMessagesReflection.Descriptor);
        RegisterHandlers();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(AcceptLoop);
    }

    private void On<T>(Func<T, IEnumerable<IMessage>> handler) where T : IMessage
    {
        handlers[typeof(T)] = m => handler((T)m);
    }

    private static IEnumerable<IMessage> Reply(params IMessage[] messages)
    {
        return messages;
    }

    private void RegisterHandlers()
    {
        On<LoginRequest>(r =>
        {
            registered = !players.ContainsKey(r.Id);
            authId = registered ? "auth-1001" : r.Id;
            return Reply(new LoginResponse { Player = player.Clone(), ModelUrl = "/model", Registration = registered });
        });
        On<InitRequest>(r => Reply(CreateInitResponse()));
        On<PlayerRequest>(r => Reply(player.Clone()));
        On<Disconnect>(r => Reply(new DisconnectResponse()));
        On<ServerTimeRequest>(r => Reply(new ServerTimeResponse { ServerTicks = DateTime.UtcNow.Ticks }));
        RegisterMainScreenHandlers();
        RegisterRoomHandlers();
        RegisterPowerplayHandlers();
        RegisterGearHandlers();
        RegisterShopHandlers();
        RegisterRankingHandlers();
    }

    // Each area's requests are answered in a file of its own.
    partial void RegisterMainScreenHandlers();
    partial void RegisterRoomHandlers();
    partial void RegisterPowerplayHandlers();
    partial void RegisterGearHandlers();
    partial void RegisterShopHandlers();
    partial void RegisterRankingHandlers();

    private InitResponse CreateInitResponse()
    {
        var powerplays = new PowerplayUpdate();
        foreach (var charge in charges)
            powerplays.Charges.Add(new PowerplayUpdate.Types.PowerplayCharge { PowerplayId = charge.Key, Charges = charge.Value });
        var unlocks = new UnlocksUpdate { CurrentFisheryId = 1, TutorialFinished = true };
        unlocks.RoomTrophies.Add(new UnlocksUpdate.Types.RoomTrophies { RoomId = 1, Trophies = 30 });
        return new InitResponse
        {
            UpdateNeeded = updateNeeded,
            Chests = Chests(),
            Gear = gear.Clone(),
            Shop = shop.Clone(),
            Unlocks = unlocks,
            League = League(),
            PowerplayUpdate = powerplays,
            MatchRejoin = rejoin ?? new MatchRejoin()
        };
    }

    /// <summary>Sends a message to every connected client, as a server push.</summary>
    public void Push(IMessage message)
    {
        foreach (var socket in sockets.Keys) Send(socket, message).Wait();
    }

    private async Task AcceptLoop()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Serve(context));
        }
    }

    private async Task Serve(HttpListenerContext context)
    {
        if (!context.Request.IsWebSocketRequest)
        {
            if (modelFailures > 0)
            {
                modelFailures--;
                context.Response.StatusCode = 503;
                context.Response.Close();
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(ModelJson);
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
            context.Response.Close();
            return;
        }
        WebSocket socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
        sockets[socket] = new SemaphoreSlim(1);
        var buffer = new byte[1 << 16];
        try
        {
            while (socket.State == WebSocketState.Open)
            {
                var frame = new MemoryStream();
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    frame.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage && result.MessageType != WebSocketMessageType.Close);
                if (result.MessageType == WebSocketMessageType.Close) break;
                IMessage request = MessageCodeMap.Unframe(frame.ToArray());
                IEnumerable<IMessage> replies;
                lock (received)
                {
                    received.Add(request);
                    replies = handlers.TryGetValue(request.GetType(), out var handler) ? new List<IMessage>(handler(request)) : new List<IMessage>();
                }
                foreach (IMessage reply in replies) await Send(socket, reply);
            }
        }
        catch (Exception) { }
        sockets.TryRemove(socket, out _);
    }

    private async Task Send(WebSocket socket, IMessage message)
    {
        if (!sockets.TryGetValue(socket, out var gate)) return;
        await gate.WaitAsync();
        try { await socket.SendAsync(new ArraySegment<byte>(MessageCodeMap.Frame(message)), WebSocketMessageType.Binary, true, CancellationToken.None); }
        catch (Exception) { }
        finally { gate.Release(); }
    }

    public void Dispose()
    {
        Pause();
    }
}
