using System;
using UnityEngine;

/// <summary>
/// Colours shared by several screens.
/// </summary>
[Serializable]
public class ColorController
{
    public Color insufficentCurrencyColor = Color.red;
}
