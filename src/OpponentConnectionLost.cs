using UnityEngine;

/// <summary>
/// Popup shown while the opponent's connection is paused, with the seconds left for them to rejoin.
/// </summary>
public class OpponentConnectionLost : Singleton<OpponentConnectionLost>
{
    private OpponentConnectionLostConnector popup;

    public void ShowPopup(string playerName)
    {
        if (popup == null)
        {
            popup = GuiUtils.Instantiate<OpponentConnectionLostConnector>("GUI/Popups/OpponentConnectionLost", null, ESortLayer.POPUP);
        }
        popup.playerName.text = playerName;
        popup.timer.text = string.Empty;
    }

    /// <summary>
    /// Does nothing while the popup is hidden.
    /// </summary>
    public void UpdateTimer(int secondsLeft)
    {
        if (popup != null)
        {
            popup.timer.text = secondsLeft.ToString();
        }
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
