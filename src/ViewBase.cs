using UnityEngine;

/// <summary>
/// Part of a screen built from a Resources prefab whose T component holds its scene references;
/// placed under parent, or under the canvas by its sort layer.
/// </summary>
public abstract class ViewBase<T> where T : MonoBehaviour
{
    protected T connector;

    protected ViewBase(string prefabPath, ESortLayer layer) : this(prefabPath, null, layer)
    {
    }

    protected ViewBase(string prefabPath, Transform parent, ESortLayer layer)
    {
        connector = GuiUtils.Instantiate<T>(prefabPath, parent, layer);
    }

    /// <summary>
    /// Hiding keeps the view's objects active (through a CanvasGroup), so GetComponentInChildren and
    /// coroutines still reach them.
    /// </summary>
    public bool Visible
    {
        get { return connector != null && Group.alpha > 0; }
        set
        {
            if (connector != null)
            {
                Group.alpha = value ? 1 : 0;
                Group.interactable = Group.blocksRaycasts = value;
            }
        }
    }

    private CanvasGroup Group
    {
        get
        {
            CanvasGroup group = connector.GetComponent<CanvasGroup>();
            return group != null ? group : connector.gameObject.AddComponent<CanvasGroup>();
        }
    }

    public virtual void Dispose()
    {
        if (connector != null)
        {
            Object.Destroy(connector.gameObject);
        }
    }
}
