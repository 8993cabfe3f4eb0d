/*
 * Room carousel. Start builds one RoomView per room in the Model, sorted by absolute room id. It
 * then initializes the snapping scroll on the current fishery and enables the scaling animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomSelectionView : ViewBase<RoomSelectionConnector>, IMainScreenElement
{
    public List<RoomView> rooms = new List<RoomView>();

    public RoomSelectionView(Transform parent) : base("Gui/RoomSelection/RoomSelectionWindow", parent, ESortLayer.MAIN)
    {
        Start();
    }
    
    /// <summary>
    /// Showing the view scrolls back to the current fishery and refreshes every room card.
    /// </summary>
    public bool IsVisible
    {
        set
        {
            if(value)
            {
                // FindIndex gives -1 if the current fishery has no view.
                int currentRoomIndex = rooms.FindIndex(r => r.roomID == Singleton<UnlocksManager>.Get.currentFisheryId);
                connector.scroll.Refresh(currentRoomIndex);
                foreach (RoomView roomView in rooms)
                {
                    roomView.Refresh();
                }
            }
            Visible = value;
        }
    }

    public void Start()
    {
        Visible = false;
        rooms.Clear();
        List<int> roomIds = new List<int>(Singleton<Model>.Get.rooms.Keys);
        // Sorts by magnitude only. For example, ids -2, 1 and 3 become 1, -2, 3.
        roomIds.Sort((a, b) => Mathf.Abs(a).CompareTo(Mathf.Abs(b)));
        foreach (int roomId in roomIds)
        {
            rooms.Add(new RoomView(connector.scrollContent, roomId));
        }

        int currentRoomIndex = rooms.FindIndex(r => r.roomID == Singleton<UnlocksManager>.Get.currentFisheryId);
        // The scroll is given the starting index and the number of pages, which equals the number
        // of room views.
        connector.scroll.Init(currentRoomIndex, rooms.Count);

        // Init is called after the scroll is set up. Before this call, the scaling animation's
        // Update returns early and touches nothing.
        connector.roomScalingAnim.Init();
    }
}
