/*
 * Every frame, in the editor too because of ExecuteInEditMode, sets each listed spacer's width to
 * one of two configured values and keeps its current height. It then forces an immediate layout
 * rebuild of this object's RectTransform so the new widths apply at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
class CompareGearBarSpaceSetter : MonoBehaviour
{
    public float smallSpaceValue;
    public float biggerSpaceValue;
    public List<RectTransform> smallSpaces = new List<RectTransform>();
    public List<RectTransform> biggerSpaces = new List<RectTransform>();

    void Update()
    {
        
        foreach(var space in smallSpaces)
        {
            // Null or destroyed entries are skipped through Unity's object truth test.
            if(space){
                space.sizeDelta = new Vector2(smallSpaceValue, space.rect.height);
            }
        }

        foreach (var space in biggerSpaces)
        {
            if (space)
            {
                space.sizeDelta = new Vector2(biggerSpaceValue, space.rect.height);
            }
        }

        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
}
