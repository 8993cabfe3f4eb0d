/*
 * Holds inspector-assigned references for a side-by-side gear comparison view; it has no logic,
 * only button, icon, upgrade and stat bar slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompareGearConnector : MonoBehaviour
{
    public Button selectBtn;
    public GameObject selectBtnInactive;
    public Button closeBtn;

    [Header("Icons")]
    public GearIcon leftGearIcon;
    public GearIcon rightGearIcon;
    [Header("Upgrades")]
    public UpgradeInfo leftUpgradeInfo;
    public UpgradeInfo rightUpgradeInfo;
    [Header("Stats")]
    public GearCompareBar[] statBars;
}
