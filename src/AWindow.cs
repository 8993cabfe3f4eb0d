using UnityEngine;

/// <summary>
/// A window on WindowManager's stack: OnFreeze when another window is pushed over it, OnUnfreeze
/// when it is on top again, Update every frame while on top, OnFinish and Dispose when popped.
/// </summary>
public abstract class AWindow
{
    protected bool isFullScreen = true;
    protected bool hasBlend = true;
    internal bool blendActive = true;
    internal GameObject windowObject;

    /// <summary>
    /// Popups that are not full screen show the blend under them while on top.
    /// </summary>
    internal bool ShowsBlend
    {
        get { return hasBlend && !isFullScreen && Visible; }
    }

    public bool Visible
    {
        get { return windowObject != null && windowObject.activeSelf; }
        set
        {
            if (windowObject != null)
            {
                windowObject.SetActive(value);
            }
        }
    }

    public abstract void OnFinish();

    public abstract void OnFreeze();

    public abstract void OnUnfreeze();

    public abstract void Update();

    public virtual void Dispose()
    {
        if (windowObject != null)
        {
            Object.Destroy(windowObject);
            windowObject = null;
        }
    }
}

/// <summary>
/// Window built from a Resources prefab whose TConnector component holds its scene references.
/// </summary>
public abstract class AWindow<TConnector> : AWindow where TConnector : MonoBehaviour
{
    protected TConnector connector;

    protected AWindow(string prefabPath, ESortLayer layer)
    {
        connector = GuiUtils.Instantiate<TConnector>(prefabPath, null, layer);
        windowObject = connector.gameObject;
    }
}
