using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Maskable UI graphic; UICamera is the camera that renders the UI, set once the game is initialised.
/// </summary>
public class MangoMaskedGraphic : MaskableGraphic
{
    public static Camera UICamera;
}
