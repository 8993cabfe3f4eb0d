/*
 * Keeps room unlock progress from the server's UnlocksUpdate messages. Init applies the first one
 * and registers for later ones. Every update rebuilds the trophy counts, sets the tutorial flag
 * and raises OnChange.
 */
using System;
using System.Collections.Generic;
using Com.Dorvoro.Mango.Pvp.Messages;

public class UnlocksManager : Singleton<UnlocksManager> {
    public event Action OnChange;

    public int currentFisheryId;

    private Dictionary<int, int> roomTrophies;

    public void Init(UnlocksUpdate msg) {
        OnUnlocksUpdate(msg);
        ConnectionHandler.Get.RegisterResponseCallback<UnlocksUpdate>(OnUnlocksUpdate, this);
    }

    void OnUnlocksUpdate(UnlocksUpdate msg) {
        currentFisheryId = msg.CurrentFisheryId;

        roomTrophies = new Dictionary<int, int>();
        TutorialManager.Get.IsTutorial = !msg.TutorialFinished;
        foreach (UnlocksUpdate.Types.RoomTrophies roomsTrophy in msg.RoomTrophies) {
            // A repeated RoomId keeps the later count.
            roomTrophies[roomsTrophy.RoomId] = roomsTrophy.Trophies;
        }

        if (OnChange != null) OnChange();
    }

    public int RoomTrophies(int roomId) {
        int trophies = 0;
        // Rooms absent from the update report 0 trophies.
        roomTrophies.TryGetValue(roomId, out trophies);
        return trophies;
    }

    public bool IsLocked(int roomId) {
        // Rooms with ids above currentFisheryId are locked: with 3, room 4 is locked and room 3 is
        // not.
        return currentFisheryId < roomId;
    }
}
