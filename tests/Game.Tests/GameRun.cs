using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Google.Protobuf;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game as the host starts it, against its own server stand-in: a fresh persistent
/// folder, the game's static instances dropped, the first scene built and frames stepped.
/// </summary>
public sealed class GameRun : IDisposable
{
    public readonly GameServer Server;
    public readonly string persistentPath;

    public GameRun(bool toMainScreen = true, string persistentPath = null, Action<GameServer> setup = null)
    {
        Frames.Reset();
        ForgetInstances();
        this.persistentPath = persistentPath ?? Directory.CreateTempSubdirectory("game-test").FullName;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_PATH", this.persistentPath);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable("BOTTLE_SERVER", "127.0.0.1:" + port);
        Server = new GameServer(port);
        setup?.Invoke(Server);
        Host.BuildScene();
        if (toMainScreen) StepUntil(() => Current is MainScreenWindow);
    }

    public static AWindow Current => Singleton<WindowManager>.Get.Current();

    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Frames.Step(0.02f);
    }

    /// <summary>Steps frames (real time passes too, for the socket) until done holds.</summary>
    public static void StepUntil(Func<bool> done, double seconds = 10)
    {
        DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.UtcNow > deadline) throw new TimeoutException("condition not reached");
            Frames.Step(0.02f);
            Thread.Sleep(2);
        }
    }

    /// <summary>The last message of type T that the server received, or null.</summary>
    public T Received<T>() where T : class, IMessage
    {
        lock (Server.received) return Server.received.OfType<T>().LastOrDefault();
    }

    /// <summary>Every message of type T that the server received, in order.</summary>
    public T[] All<T>() where T : class, IMessage
    {
        lock (Server.received) return Server.received.OfType<T>().ToArray();
    }

    public T WaitReceived<T>() where T : class, IMessage
    {
        StepUntil(() => Received<T>() != null);
        return Received<T>();
    }

    /// <summary>Drops every static instance of the game's code, as a fresh process would start.</summary>
    static void ForgetInstances()
    {
        ConnectionHandler.ClearAsyncCallbacks();
        AllSingletons.singletons.Clear();
        foreach (Type type in typeof(GameLoop).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.Name == "instance" && !field.IsInitOnly) field.SetValue(null, null);
            for (Type b = type.BaseType; b != null; b = b.BaseType)
                if (b.IsGenericType && (b.GetGenericTypeDefinition() == typeof(Singleton<>) || b.GetGenericTypeDefinition() == typeof(BetterSingleton<>)))
                    b.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        typeof(BetterSingleton<BrarimexCommon.Crosspromo.CrosspromoController>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    public void Dispose()
    {
        Singleton<ConnectionHandler>.Get.Dispose();
        Server.Dispose();
        Frames.Reset();
    }
}
