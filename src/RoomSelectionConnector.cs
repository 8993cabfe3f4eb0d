/*
 * Inspector references for the room selection window's scroll and its scaling animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomSelectionConnector : MonoBehaviour
{
	public RectTransform scrollContent;
	public SnappingScroll scroll;
	public RoomScalingAnimation roomScalingAnim;
}
