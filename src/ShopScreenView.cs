using UnityEngine;

/// <summary>
/// Shop tab of the main screen; each category panel builds its icons once, when the view is built.
/// </summary>
public class ShopScreenView : ViewBase<ShopScreenConnector>, IMainScreenElement
{
    public ShopScreenView(Transform parent) : base("GUI/MainScreen/ShopScreen", parent, ESortLayer.MAIN)
    {
        Visible = false;
        foreach (ShopCategoryPanel panel in connector.categoryPanels)
        {
            panel.Init();
        }
    }

    public bool IsVisible
    {
        set
        {
            if (value)
            {
                RefreshCategoryPanels();
            }
            Visible = value;
        }
    }

    public void RefreshCategoryPanels()
    {
        foreach (ShopCategoryPanel panel in connector.categoryPanels)
        {
            panel.Refresh();
        }
    }
}
