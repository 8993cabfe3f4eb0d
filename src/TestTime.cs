/*
 * Context-menu test that asks the server for its time and logs the answer. TestMessage records
 * local ticks, registers a one-shot ServerTimeResponse callback and then sends a
 * ServerTimeRequest. The callback unregisters itself and logs the server ticks, the span from the
 * local ticks to the server ticks, and the round trip from sending to receiving.
 */
using System;
using UnityEngine;
using Com.Dorvoro.Mango.Pvp.Messages;

public class TestTime : MonoBehaviour {
    long localTicks;
    long serverTicks;
    long sendTicks;
    long receiveTicks;

    [ContextMenu("Get timestamp")]
    void TestTimeStart() {
        TestMessage();
    }

    /// <summary>
    /// Coroutine that logs the UTC seconds elapsed across a one-second wait.
    /// </summary>
    System.Collections.IEnumerator Test() {
        yield return new WaitForSeconds(1);
        long timestamp = DateTime.UtcNow.Ticks;
        yield return new WaitForSeconds(1);
        long timestampNow = DateTime.UtcNow.Ticks;

        Debug.Log(new TimeSpan(timestampNow - timestamp).TotalSeconds);
    }

    void TestMessage() {
        localTicks = DateTime.Now.Ticks;
        Debug.Log(DateTime.Now + ", ticks: " + localTicks);
        ServerTimeRequest request = new ServerTimeRequest();
        request.ClientTicks = DateTime.Now.Ticks;
        ConnectionHandler connection = ConnectionHandler.Get;
        // Declared as null first so that the lambda can refer to itself when it unregisters.
        Action<ServerTimeResponse> callback = null;
        callback = v => {
            receiveTicks = DateTime.Now.Ticks;
            connection.UnregisterResponseCallback(callback, this);
            serverTicks = v.ServerTicks;
            Debug.Log(v.ServerTicks);
            // Compares the server ticks with local ticks taken before sending, so the span
            // includes both the clock offset and the delay.
            TimeSpan serverSpan = new TimeSpan(v.ServerTicks - localTicks);
            TimeSpan roundTripSpan = new TimeSpan(receiveTicks - sendTicks);
            Debug.Log(serverSpan.ToString());
            Debug.Log(roundTripSpan.ToString());
            return;
        };
        connection.RegisterResponseCallback(callback, this);
        // Set after registering and just before sending, so the round trip covers only the request
        // and the reply.
        sendTicks = DateTime.Now.Ticks;
        connection.SendNotification(request, true);
    }

    static void TestServerTime() {
        ConnectionHandler connection = ConnectionHandler.Get;
        ServerTimeRequest request = new ServerTimeRequest();

        Action<ServerTimeResponse> callback = null;
        callback = v => {
            return;
        };

        connection.SendNotification(request, true);
    }
}
