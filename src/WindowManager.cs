using System.Collections.Generic;

/// <summary>
/// Stack of open windows. Only the top window is updated; the ones below it are frozen.
/// </summary>
public class WindowManager : Singleton<WindowManager>
{
    private readonly List<AWindow> windows = new List<AWindow>();
    private Blend blend;

    public void Init(Blend blend)
    {
        this.blend = blend;
        RefreshBlend();
    }

    /// <summary>
    /// Builds the window, freezes the previous top and puts the new one on top; callers then Start it.
    /// </summary>
    public T Push<T>() where T : AWindow, new()
    {
        T window = new T();
        AWindow previous = Current();
        if (previous != null)
        {
            previous.OnFreeze();
        }
        windows.Add(window);
        RefreshBlend();
        return window;
    }

    public void Pop()
    {
        if (windows.Count > 0)
        {
            PopAt(windows.Count - 1);
        }
    }

    /// <summary>
    /// Pops the topmost window of type T, wherever it is on the stack.
    /// </summary>
    public void Pop<T>() where T : AWindow
    {
        int index = windows.FindLastIndex(w => w is T);
        if (index >= 0)
        {
            PopAt(index);
        }
    }

    /// <summary>
    /// Pops until a T is on top; does nothing when no T is open.
    /// </summary>
    public void PopUntil<T>() where T : AWindow
    {
        if (!windows.Exists(w => w is T))
        {
            return;
        }
        while (!(Current() is T))
        {
            Pop();
        }
    }

    public AWindow Current()
    {
        return windows.Count > 0 ? windows[windows.Count - 1] : null;
    }

    public T GetWindow<T>() where T : AWindow
    {
        return windows.FindLast(w => w is T) as T;
    }

    public bool IsCurrentWindow<T>()
    {
        return Current() is T;
    }

    /// <summary>
    /// Forgets every window, e.g. after a scene load destroyed them.
    /// </summary>
    public void Clear()
    {
        windows.Clear();
        blend = null;
    }

    /// <summary>
    /// Sets what popping the current window does: leave the blend under the window below, or take it away.
    /// </summary>
    public void SetBlendActivePop(bool active)
    {
        AWindow top = Current();
        if (top != null)
        {
            top.blendActive = active;
        }
    }

    public void Update()
    {
        AWindow top = Current();
        if (top != null)
        {
            top.Update();
        }
    }

    private void PopAt(int index)
    {
        AWindow window = windows[index];
        bool wasTop = index == windows.Count - 1;
        windows.RemoveAt(index);
        window.OnFinish();
        window.Dispose();
        if (wasTop && windows.Count > 0)
        {
            Current().OnUnfreeze();
        }
        if (wasTop && !window.blendActive && blend != null)
        {
            blend.Visible = false;
        }
        else
        {
            RefreshBlend();
        }
    }

    private void RefreshBlend()
    {
        if (blend == null)
        {
            return;
        }
        AWindow top = Current();
        if (top != null && top.ShowsBlend)
        {
            blend.ShowUnder(top);
        }
        else
        {
            blend.Visible = false;
        }
    }
}
