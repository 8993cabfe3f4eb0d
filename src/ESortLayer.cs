/// <summary>
/// Draw order of windows and views under the canvas: later values are drawn on top.
/// </summary>
public enum ESortLayer
{
    MAIN,
    TOP_BAR,
    POPUP
}
