/*
 * Holds the scene references a name-change popup uses: buttons, input field, texts, and paired
 * sprites and colors for the valid and invalid name states.
 */
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;

public class ChangeNamePopupConnector : MonoBehaviour {
    public Button closeButton;
    public Button confirmButton;
    public Text invalidNameText;
    public Text nameText;
    public Image textFieldBackground;
    public InputField input;
    public Sprite validNameSprite;
    public Sprite invalidSprite;
    public Color validColor;
    public Color invalidColor;
}
