using System;
using UnityEngine;

public static class GuiUtils
{
    /// <summary>
    /// Instantiates the prefab at the Resources path and returns its T component. Without a parent it
    /// goes under the "Canvas" object, in the container of its sort layer, so later layers draw on
    /// top; with no canvas in the scene it stays at the root.
    /// </summary>
    public static T Instantiate<T>(string prefabPath, Transform parent, ESortLayer layer) where T : Component
    {
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefabPath), parent != null ? parent : LayerParent(layer), false);
        return go.GetComponent<T>();
    }

    /// <summary>
    /// The canvas gets one child per sort layer, in the order of the enum, created on first use.
    /// </summary>
    public static Transform LayerParent(ESortLayer layer)
    {
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas == null)
        {
            return null;
        }
        Transform result = null;
        foreach (ESortLayer value in Enum.GetValues(typeof(ESortLayer)))
        {
            Transform container = canvas.transform.FindChildRecursively(value.ToString());
            if (container == null)
            {
                container = new GameObject(value.ToString()).transform;
                container.SetParent(canvas.transform, false);
            }
            if (value == layer)
            {
                result = container;
            }
        }
        return result;
    }

    /// <summary>
    /// Local position under the "Canvas" object of a world point seen by the camera, plus offset.
    /// </summary>
    public static Vector3 WorldToCanvasPosition(Vector3 worldPos, Camera camera, Vector2 offset)
    {
        Vector3 viewport = camera.WorldToViewportPoint(worldPos);
        RectTransform canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();
        Vector2 size = canvas != null && canvas.sizeDelta.x > 0 ? canvas.sizeDelta : new Vector2(Screen.width, Screen.height);
        return new Vector3((viewport.x - 0.5f) * size.x + offset.x, (viewport.y - 0.5f) * size.y + offset.y, 0);
    }

    /// <summary>
    /// "1d 02:03:04" with days, else "02:03:04".
    /// </summary>
    public static string timeDiffToStr(int seconds)
    {
        TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, seconds));
        string clock = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
        return time.Days > 0 ? time.Days + "d " + clock : clock;
    }
}
