using System;
using System.Collections.Generic;
using BottleClient;
using Google.Protobuf;
using State = BottleClient.BottleClient.State;

/// <summary>
/// Owns the server connection. Everything received reaches game code here, on the main thread, in
/// Update: first the one-shot callback of the oldest SendRequest waiting for that message type, then
/// every callback registered for the type.
/// </summary>
public class ConnectionHandler : Singleton<ConnectionHandler>
{
    private class Callback
    {
        public Type type;
        public Delegate original;
        public Action<IMessage> call;
        public object owner;
    }

    private static readonly List<Callback> asyncCallbacks = new List<Callback>();

    public ConnectionConfig config;

    private readonly List<Callback> callbacks = new List<Callback>();
    private readonly List<IMessage> pending = new List<IMessage>();
    private BottleClient.BottleClient client;
    private State state = State.NONE;
    private Action<State, State> onStateChanged;
    private Action onConnectionLost;
    private Action onConnectionRestored;

    /// <summary>
    /// Starts connecting; calling it again replaces the previous connection.
    /// </summary>
    public void Init(ConnectionConfig config, Action<State, State> onStateChanged, Action onConnectionLost, Action onConnectionRestored)
    {
        Dispose();
        this.config = config;
        this.onStateChanged = onStateChanged;
        this.onConnectionLost = onConnectionLost;
        this.onConnectionRestored = onConnectionRestored;
        client = new BottleClient.BottleClient(config);
        client.Connect();
    }

    public State GetState()
    {
        return state;
    }

    /// <summary>
    /// Closes the connection and drops the unsent messages; registered callbacks stay.
    /// </summary>
    public void Dispose()
    {
        if (client != null)
        {
            client.Dispose();
            client = null;
        }
        state = State.NONE;
        pending.Clear();
    }

    /// <summary>
    /// Drops the callbacks still waiting for a response of SendRequest.
    /// </summary>
    public static void ClearAsyncCallbacks()
    {
        asyncCallbacks.Clear();
    }

    /// <summary>
    /// Sends the request and hands the next TResponse received to onResponse once (which may be
    /// null). While not connected the request waits and goes out once connected.
    /// </summary>
    public void SendRequest<TResponse>(IMessage request, Action<TResponse> onResponse = null) where TResponse : IMessage
    {
        asyncCallbacks.Add(new Callback
        {
            type = typeof(TResponse),
            call = onResponse == null ? (Action<IMessage>)null : m => onResponse((TResponse)m)
        });
        SendNotification(request);
    }

    /// <summary>
    /// Sends a message that gets no direct reply. While not connected it waits for the connection
    /// only when queue is true; otherwise it is dropped. Messages go out in order: while any wait, new
    /// ones wait behind them.
    /// </summary>
    public void SendNotification(IMessage message, bool queue = true)
    {
        if (pending.Count == 0 && client != null && client.Send(MessageCodeMap.Frame(message)))
        {
            return;
        }
        if (queue)
        {
            pending.Add(message);
        }
    }

    /// <summary>
    /// Calls back for every T received until unregistered; one type may have many owners.
    /// </summary>
    public void RegisterResponseCallback<T>(Action<T> callback, object owner) where T : IMessage
    {
        callbacks.Add(new Callback { type = typeof(T), original = callback, call = m => callback((T)m), owner = owner });
    }

    public void UnregisterResponseCallback<T>(Action<T> callback, object owner) where T : IMessage
    {
        callbacks.RemoveAll(c => c.owner == owner && Equals(c.original, callback));
    }

    public void UnregisterAllCallbacks(object owner)
    {
        callbacks.RemoveAll(c => c.owner == owner);
    }

    /// <summary>
    /// Reports state changes in order, the lost/restored callbacks before the state callback (which
    /// may rebuild the connection), then dispatches the received messages.
    /// </summary>
    public void Update()
    {
        State next;
        while (client != null && client.TryDequeueState(out next))
        {
            State previous = state;
            state = next;
            if (next == State.CONNECTED)
            {
                Flush();
            }
            if (previous == State.CONNECTED && next == State.CONNECTING && onConnectionLost != null)
            {
                onConnectionLost();
            }
            else if (next == State.CONNECTED && onConnectionRestored != null)
            {
                onConnectionRestored();
            }
            if (onStateChanged != null)
            {
                onStateChanged(previous, next);
            }
        }

        byte[] frame;
        while (client != null && client.TryDequeue(out frame))
        {
            IMessage message = MessageCodeMap.Unframe(frame);
            if (message != null)
            {
                Dispatch(message);
            }
        }
    }

    /// <summary>
    /// A callback may unregister itself or others while this runs: removed ones are not called.
    /// </summary>
    private void Dispatch(IMessage message)
    {
        Type type = message.GetType();
        int index = asyncCallbacks.FindIndex(c => c.type == type);
        if (index >= 0)
        {
            Callback once = asyncCallbacks[index];
            asyncCallbacks.RemoveAt(index);
            if (once.call != null)
            {
                once.call(message);
            }
        }
        foreach (Callback callback in callbacks.ToArray())
        {
            if (callback.type == type && callbacks.Contains(callback))
            {
                callback.call(message);
            }
        }
    }

    private void Flush()
    {
        while (pending.Count > 0 && client.Send(MessageCodeMap.Frame(pending[0])))
        {
            pending.RemoveAt(0);
        }
    }
}
