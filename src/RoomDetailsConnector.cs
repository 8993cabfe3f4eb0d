/*
 * Inspector references for the room details popup: its scroll and close button.
 */
using UnityEngine;
using UnityEngine.UI;


public class RoomDetailsConnector : MonoBehaviour
{
	public BarrelScrollVertical scroll;
    public Button closeButton;
}
