using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Vertical list of rows cloned from rowPrefab; each row's IBarrelChanged is told the list
/// position it shows, so the owner only says how many rows there are.
/// </summary>
public class BarrelScroll : MonoBehaviour
{
    public ScrollRect scroll;
    public GameObject rowPrefab;

    private List<GameObject> rows = new List<GameObject>();

    /// <summary>
    /// Rebuilds the list with rows for positions start..count-1.
    /// </summary>
    public void Init(int count, int start)
    {
        Uninitialize();
        for (int i = start; i < count; i++)
        {
            GameObject row = Instantiate(rowPrefab, scroll.content);
            rows.Add(row);
            IBarrelChanged element = row.GetComponent<IBarrelChanged>();
            if (element != null)
            {
                element.OnPositionChanged(i);
            }
        }
    }

    /// <summary>
    /// Centres the list on row index; indices outside the list stop at its ends.
    /// </summary>
    public void SetMiddleScreen(int index)
    {
        float position = rows.Count > 1 ? Mathf.Clamp01((float) index / (rows.Count - 1)) : 0f;
        scroll.verticalNormalizedPosition = 1f - position;
    }

    public void SetScrollRectTop()
    {
        scroll.verticalNormalizedPosition = 1f;
    }

    public void Uninitialize()
    {
        foreach (GameObject row in rows)
        {
            Destroy(row);
        }
        rows.Clear();
    }
}
