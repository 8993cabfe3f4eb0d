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

    private float RowHeight
    {
        get { return rowPrefab.GetComponent<RectTransform>().sizeDelta.y; }
    }

    /// <summary>
    /// Rebuilds the list with rows for positions start..count-1; the content grows a row height each.
    /// </summary>
    public void Init(int count, int start)
    {
        Uninitialize();
        scroll.content.sizeDelta = new Vector2(scroll.content.sizeDelta.x, (count - start) * RowHeight);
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
    /// Scrolls row index to the middle of the view; indices outside the list stop at its ends.
    /// </summary>
    public void SetMiddleScreen(int index)
    {
        float view = scroll.GetComponent<RectTransform>().sizeDelta.y;
        float hidden = scroll.content.sizeDelta.y - view;
        scroll.verticalNormalizedPosition = hidden > 0 ? 1f - ((index + 0.5f) * RowHeight - view / 2) / hidden : 1f;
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
