/*
 * Shows one gear item's icon, loaded from Resources, and its name in upper case.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockIcon : MonoBehaviour
{
    public Image gearIcon;
    public Text gearName;

    public void Fill(GearModel gear)
    {
        gearIcon.sprite = Resources.Load<Sprite>(gear.icon);
        gearName.text = gear.name.ToUpper();
    }
}
