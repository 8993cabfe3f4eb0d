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

    public bool Visible
    {
        get { return connector != null && connector.gameObject.activeSelf; }
        set
        {
            if (connector != null)
            {
                connector.gameObject.SetActive(value);
            }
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
