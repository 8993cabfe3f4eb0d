// Stand-in for the game server's switches that tests turn: the model's consent popup, a server that goes away.
using System.Threading.Tasks;

public partial class GameServer
{
    /// <summary>Serves the model with the data-consent popup enabled.</summary>
    public bool gdprPopupEnabled;

    private string ModelJson
    {
        get { return gdprPopupEnabled ? model.Replace("\"gdprPopupEnabled\": false", "\"gdprPopupEnabled\": true") : model; }
    }

    /// <summary>Drops every connection and refuses new ones until Resume.</summary>
    public void Pause()
    {
        listener.Stop();
        foreach (var socket in sockets.Keys) socket.Abort();
    }

    public void Resume()
    {
        listener.Start();
        Task.Run(AcceptLoop);
    }
}
