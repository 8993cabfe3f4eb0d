using UnityEngine;

/// <summary>
/// Popup over everything while the own connection is lost; not a window, so the stack is untouched.
/// </summary>
public class ConnectionLost : Singleton<ConnectionLost>
{
    private ConnectionLostConnector popup;

    /// <summary>
    /// Showing it again only replaces the message.
    /// </summary>
    public void ShowPopup(string message)
    {
        if (popup == null)
        {
            popup = GuiUtils.Instantiate<ConnectionLostConnector>("GUI/Popups/ConnectionLost", null, ESortLayer.POPUP);
        }
        popup.message.text = message;
    }

    public void HidePopup()
    {
        if (popup != null)
        {
            Object.Destroy(popup.gameObject);
            popup = null;
        }
    }
}
