/*
 * Holds sprite references set in the inspector for avatars, currency, chest slots, gear bars and
 * rarity visuals.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteController : MonoBehaviour {
	public Sprite defaultAvatar;
	[Header("Currency")]
	public Sprite scIcon;
	public Sprite hcIcon;
	public Sprite biggerHcIcon;
	public Sprite biggerScIcon;

	[Header("Chests slots backgrounds")]
	public Sprite lockedChestDuel;
	public Sprite readyChestDuel;
	public Sprite chestUnlockingDuel;
	public Sprite noChestDuel;
	public Sprite readyChestFree;
	public Sprite inProgressChestRound;
	public Sprite noChestFreeOrRound;

	[Header("Gear")]
	public Sprite maxLevelBar;
	public Sprite normalBar;

	[System.Serializable]public class RarityDesc {
		public int id;
		public Sprite bar;
		public Sprite levelIcon;
		public Sprite beforeDuelSlot;
	}

	public List<RarityDesc> rarities;
	
	/// <summary>
	/// Linear search that returns the first entry with a matching id, or null when none matches, so
	/// callers must check the result.
	/// </summary>
	public RarityDesc getRarity(int id){
		for (int i = 0; i < rarities.Count; i++){
			if (rarities[i].id == id)
				return rarities[i];
		}
		return null;
	}
}
