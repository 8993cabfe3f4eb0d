using UnityEngine.UI;

/// <summary>
/// Dark overlay drawn under the top popup.
/// </summary>
public class Blend : ViewBase<Image>
{
    public Blend() : base("GUI/Popups/Blend", ESortLayer.POPUP)
    {
        Visible = false;
    }

    /// <summary>
    /// Moves the overlay next to the window and the window after it, so the window draws on top.
    /// </summary>
    public void ShowUnder(AWindow window)
    {
        var parent = window.windowObject.transform.parent;
        connector.transform.SetParent(parent, false);
        window.windowObject.transform.SetParent(parent, false);
        Visible = true;
    }
}
