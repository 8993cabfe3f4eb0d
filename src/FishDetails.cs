/*
 * Receives barrel position changes through IBarrelChanged and currently ignores them.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishDetails : MonoBehaviour, IBarrelChanged
{
    public void OnPositionChanged(int i)
    {
        
    }
}
