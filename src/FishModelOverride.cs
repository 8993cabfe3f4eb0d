/*
 * Stores one inspector-set integer, fishStarModelId, defaulting to 1.
 */
using UnityEngine;

public class FishModelOverride: MonoBehaviour
{
    public int fishStarModelId = 1;
}
