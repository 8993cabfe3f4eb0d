/*
 * Base for shop panels: a subclass's Init fills shopIcons with instantiated icons, and Refresh
 * forwards to each of them.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ShopCategoryPanel : MonoBehaviour {

    public GameObject iconPrefab;
    public Transform iconsContainer;

    public abstract void Init();

    protected List<ShopIcon> shopIcons = new List<ShopIcon>();

    public virtual void Refresh() {
        foreach (ShopIcon icon in shopIcons) {
            icon.Refresh();
        }
    }
}
