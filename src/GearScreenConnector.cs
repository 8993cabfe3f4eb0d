/*
 * Holds the gear screen's Inspector-assigned references: a scroll view, preset buttons, a camera
 * with gear parents and a layer name, stats panels for three gears, and the tab buttons, tab
 * objects and tab sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearScreenConnector : MonoBehaviour
{
    public ScrollRect scroll;
    [Header("Presets")]
    public GameObject presetsButtonsContent;
    public SelectPresetButton[] selectPresetButtons;
    public Camera gearCamera;
    public GameObject gear1Parent, gear3Parent;
    public string gearLayer;
    public RectTransform gearImage;

    [Header("Stats")]
    public GearStatsPanel gear1Stats;
    public GearStatsPanel gear2Stats, gear3Stats;

    [Header("Tabs")]
    public Button[] tabButtons;
    public GameObject[] tabs;
    public GameObject gearCategoryPrefab;
    public Sprite selectedTabImage, unselectedTabImage;
}
