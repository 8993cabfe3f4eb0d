using UnityEngine;

/// <summary>
/// Scene references for the shop view: its category panels.
/// </summary>
public class ShopScreenConnector : MonoBehaviour
{
    public ShopCategoryPanel[] categoryPanels;
}
