using UnityEngine.UI;

/// <summary>
/// The gear screen's card scroll.
/// </summary>
public class ScrollRectEx : ScrollRect {
}
