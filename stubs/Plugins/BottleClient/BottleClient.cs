// Stands in for the BottleClient library's client: binary frames over a WebSocket, pumped by its owner.
using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace BottleClient
{
    /// <summary>
    /// Connects and exchanges frames on a background task. Received frames and state changes wait in
    /// queues until the owner drains them on the main thread.
    /// </summary>
    public class BottleClient : IDisposable
    {
        public enum State { NONE, CONNECTING, CONNECTED, ERROR }

        private const int ReconnectTries = 3;
        private const int ReconnectDelayMs = 1000;

        private readonly Uri uri;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private readonly ConcurrentQueue<byte[]> received = new ConcurrentQueue<byte[]>();
        private readonly ConcurrentQueue<State> stateChanges = new ConcurrentQueue<State>();
        private readonly ConcurrentQueue<byte[]> outgoing = new ConcurrentQueue<byte[]>();
        private readonly SemaphoreSlim outgoingSignal = new SemaphoreSlim(0);
        private volatile State currentState = State.NONE;
        private Task worker;

        public BottleClient(ConnectionConfig config)
        {
            // A host that already carries a port (BOTTLE_SERVER) is used as it is.
            string address = config.host.Contains(":") ? config.host : config.host + ":" + config.port;
            uri = new Uri((config.ssl ? "wss://" : "ws://") + address + (config.gatewayPath ?? "/"));
        }

        public void Connect()
        {
            if (worker == null)
                worker = Task.Run(Run);
        }

        /// <summary>Queues a frame for sending; false (frame dropped) while not connected.</summary>
        public bool Send(byte[] frame)
        {
            if (currentState != State.CONNECTED)
                return false;
            outgoing.Enqueue(frame);
            outgoingSignal.Release();
            return true;
        }

        public bool TryDequeue(out byte[] frame)
        {
            return received.TryDequeue(out frame);
        }

        /// <summary>Next state change in order, for the owner's (previous, new) callbacks.</summary>
        public bool TryDequeueState(out State newState)
        {
            return stateChanges.TryDequeue(out newState);
        }

        public void Dispose()
        {
            cancel.Cancel();
        }

        private void SetState(State newState)
        {
            if (cancel.IsCancellationRequested)
                return;
            currentState = newState;
            stateChanges.Enqueue(newState);
        }

        /// <summary>
        /// A failed first connect gives ERROR; a dropped connection goes back to CONNECTING and is
        /// retried a few times before ERROR.
        /// </summary>
        private async Task Run()
        {
            CancellationToken token = cancel.Token;
            SetState(State.CONNECTING);
            bool everConnected = false;
            int failures = 0;
            while (!token.IsCancellationRequested)
            {
                using (ClientWebSocket socket = new ClientWebSocket())
                {
                    bool connected = true;
                    try
                    {
                        await socket.ConnectAsync(uri, token);
                    }
                    catch (Exception)
                    {
                        connected = false;
                        failures++;
                    }
                    if (connected)
                    {
                        failures = 0;
                        everConnected = true;
                        while (outgoing.TryDequeue(out _)) { }
                        SetState(State.CONNECTED);
                        using (CancellationTokenSource sendCancel = CancellationTokenSource.CreateLinkedTokenSource(token))
                        {
                            Task sending = SendLoop(socket, sendCancel.Token);
                            try
                            {
                                await ReceiveLoop(socket, token);
                            }
                            catch (Exception)
                            {
                                // Dropped: reconnect below.
                            }
                            sendCancel.Cancel();
                            await sending;
                        }
                    }
                }
                if (token.IsCancellationRequested)
                    return;
                if (!everConnected || failures >= ReconnectTries)
                {
                    SetState(State.ERROR);
                    return;
                }
                if (currentState != State.CONNECTING)
                    SetState(State.CONNECTING);
                try
                {
                    await Task.Delay(ReconnectDelayMs, token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        private async Task ReceiveLoop(ClientWebSocket socket, CancellationToken token)
        {
            byte[] buffer = new byte[64 * 1024];
            using (System.IO.MemoryStream message = new System.IO.MemoryStream())
            {
                while (true)
                {
                    WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), token);
                    if (result.MessageType == WebSocketMessageType.Close)
                        return;
                    message.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        received.Enqueue(message.ToArray());
                        message.SetLength(0);
                    }
                }
            }
        }

        private async Task SendLoop(ClientWebSocket socket, CancellationToken token)
        {
            try
            {
                while (true)
                {
                    await outgoingSignal.WaitAsync(token);
                    if (outgoing.TryDequeue(out byte[] frame))
                        await socket.SendAsync(new ArraySegment<byte>(frame), WebSocketMessageType.Binary, true, token);
                }
            }
            catch (Exception)
            {
                // The receive loop notices the broken connection and ends the session.
            }
        }
    }
}
