/*
 * Extension helpers over Unity events and object hierarchies. Both searches share one depth-first
 * walk over children in index order, the GameObject form only unwrapping its result; a miss yields
 * null and the root itself is never matched. The layer setter walks the same tree but visits every
 * object, the root included.
 */
using UnityEngine;
using UnityEngine.Events;

public static class UnityExtensions
{
    /// <summary>
    /// Replaces every listener of the event with this one.
    /// </summary>
    public static void SetListener(this UnityEvent evt, UnityAction action)
    {
        evt.RemoveAllListeners();
        evt.AddListener(action);
    }

    /// <summary>
    /// First descendant with that name, searched depth first; null when none.
    /// </summary>
    public static Transform FindChildRecursively(this Transform root, string name)
    {
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            // Recursing before the next sibling means a deep match under an earlier child wins
            // over a shallower match in a later one.
            Transform found = child.FindChildRecursively(name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static GameObject GetChildRecursively(this GameObject root, string name)
    {
        Transform found = root.transform.FindChildRecursively(name);
        return found != null ? found.gameObject : null;
    }

    public static void SetLayerRecursively(this GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetLayerRecursively(layer);
        }
    }
}
