/*
 * Contract each shop icon implements: filling, click handling and refreshing.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ShopIcon : MonoBehaviour {

    protected abstract void OnIconClick();

    protected abstract void Fill();

    public abstract void Refresh();
}
