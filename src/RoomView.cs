/*
 * Card for one room. The constructor instantiates the room's background prefab and fills the card.
 * It then refreshes again whenever UnlocksManager raises OnChange. Refresh reads the room's model
 * and the player's trophy state and writes all labels. It then applies the lock state through
 * SetRoomLock. Play checks the entry fee before opening the next window.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class RoomView : ViewBase<RoomViewConnector>
{
    public int roomID = -1;
    public RoomView(RectTransform parent, int roomID) : base("GUI/RoomSelection/RoomView", parent, ESortLayer.MAIN)
    {
        this.roomID = roomID;
        connector.view = this;

        RoomModel roomModel = Singleton<Model>.Get.GetRoomModel(roomID);
        Object.Instantiate(Resources.Load<GameObject>(roomModel.backgroundPrefab), connector.backgroundParent);

        Refresh();

        // Never removed here: the scene reload forgets this UnlocksManager.
        Singleton<UnlocksManager>.Get.OnChange += OnUnlocksChange;
    }

    private void OnUnlocksChange()
    {
        Refresh();
    }

    public void Refresh()
    {
        // Listeners are removed first, so repeated refreshes leave exactly one play handler.
        connector.playButton.onClick.RemoveAllListeners();
        connector.playButton.onClick.AddListener(OnClickPlayButton);

        RoomModel roomModel = Singleton<Model>.Get.GetRoomModel(roomID);

        int roomTrophies = Singleton<UnlocksManager>.Get.RoomTrophies(roomID);
        
        connector.fisheryName.text = L.Loc("room_no", "fishery_no", roomID.ToString());

        connector.geartext.text = L.Loc(roomModel.gear);
        
        // Progress shows trophies clamped to 0..max over the room maximum.
        connector.progressText.text = string.Format("{0}/{1}", Mathf.Clamp(roomTrophies, 0, roomModel.maxTrophies), roomModel.maxTrophies);

        // Win reward is capped by the trophies left to the maximum. For example, with max 100, 95
        // trophies and a win of 10, it shows 5.
        int winTrophies = System.Math.Min(roomModel.winTrophies, roomModel.maxTrophies - roomTrophies);
        connector.winTrophiesText.text = L.Loc("room_win") + " " + Mathf.Clamp(winTrophies, 0, roomModel.maxTrophies);
        Color fontColor;
        ColorUtility.TryParseHtmlString(roomModel.fontColor, out fontColor);
        connector.winTrophiesText.color = fontColor;

        // Loss shown is never more than the trophies held. For example, 3 trophies and
        // lossTrophies -10 shows 3.
        connector.lossTrophiesText.text = L.Loc("room_loss") + " " + System.Math.Min(roomTrophies, System.Math.Abs(roomModel.lossTrophies));
        ColorUtility.TryParseHtmlString(roomModel.fontColor, out fontColor);
        connector.lossTrophiesText.color = fontColor;
        
        // Prize shown is twice the entry fee.
        connector.prizeText.text = L.Loc("room_prize") + " " + roomModel.entryFee * 2;

        connector.entryFeeText.text = string.Format("{0} {1}", L.Loc("room_fee"), roomModel.entryFee);
        int missingTrophies = roomModel.requiredTrophies - (int) Singleton<Player>.Get.trophies;
        if (Singleton<UnlocksManager>.Get.IsLocked(roomID))
        {
            var sentence = L.Loc("room_trophies_req", "trophies_req", missingTrophies.ToString());
            // The localized sentence is split at '^' into the two unlock labels. Any other number
            // of parts leaves both labels unchanged.
            string[] texts = sentence.Split('^');
            if (texts.Length == 2)
            {
                connector.winMore.text = texts[0];
                connector.toUnlock.text = texts[1];
            }
        }

        SetRoomLock(Singleton<UnlocksManager>.Get.IsLocked(roomID));
        connector.roomIcon.sprite = Resources.Load<Sprite>(roomModel.image);
    }

    public void SetRoomLock(bool value)
    {
        connector.logoRibbon.SetActive(!value);
        if(!value)
        {
            // set boss wind speed
            float wind = Mathf.Abs(BetterSingleton<Gameplay.LevelsManager>.@get.levels[roomID].wind) * 10;
            if (wind != 0)
            {
                connector.unlockedBottom.SetActive(true);
                connector.windPower.text = L.Loc("room_wind_power", "power", wind.ToString());
            }
            else
            {
                // With no wind, the parent of lockedBottom is deactivated.
                connector.lockedBottom.transform.parent.gameObject.SetActive(false);
            }
        }
        connector.lockedBottom.SetActive(value);
        connector.greyBlend.SetActive(value);
        connector.trophiesGrey.SetActive(value);
        connector.trophiesRibbonGrey.SetActive(value);
        connector.playButton.interactable = !value;
    }

    public void OnClickInfoButton()
    {
        Singleton<WindowManager>.Get.Push<RoomDetailsWindow>().Start();
    }

    public void OnClickPlayButton()
    {
        GlobalManager.instance.soundManager.PlaySingle(GlobalManager.instance.soundManager.buttonClick);
            // The fee is checked here only; nothing is deducted in this method.
            if (Singleton<Player>.Get.softCurrency >= Singleton<Model>.Get.GetRoomModel(roomID).entryFee)
            {
                // The Powerplays feature flag chooses between power play selection and direct
                // matchmaking. Both receive the room id.
                if (GlobalManager.instance.features.Powerplays)
                {
                    Singleton<WindowManager>.Get.Push<PowerPlaySelectionWindow>().Start(roomID);
                }
                else
                {
                    Singleton<WindowManager>.Get.Push<MatchmakingWindow>().Start(roomID);
                }
            }
            else
            {
                Singleton<WindowManager>.Get.Push<NoCurrencyWindow>().Start(ECurrencyPack.SoftCurrency);
           
            }
    }

    private List<GearModel> GetUnlocksForRoom()
    {
        // Gear whose fishery equals this room id.
        return Singleton<Model>.Get.gear.Values.ToList().FindAll(g => g.fishery == roomID);
    }
}
