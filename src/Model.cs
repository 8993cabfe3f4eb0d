using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Game data downloaded after login. The JSON object's keys are the field names below.
/// </summary>
public class Model : Singleton<Model> {
    public Dictionary<int, RoomModel> rooms;
    public Dictionary<int, GearModel> gear;
    public Dictionary<int, GearTypeModel> gearTypes;
    public Dictionary<int, LeagueModel> leagues;
    public LeagueModel lastDivision;
    public Dictionary<int, FishModel> fish;
    public Dictionary<int, FishAggression> fishAggressions;
    public int electricEelAggressionCurve;
    public Dictionary<int, PowerplayModel> powerplays;
    public Dictionary<int, ScPacksModel> scPacks;
    public Dictionary<int, PowerplayPacksModel> powerplayPacks;
    public Dictionary<int, RarityPricesModel> rarityPrices;
    public Dictionary<string, Dictionary<string, string>> langToLockit;
    public List<string> availableLanguages;
    public bool gdprPopupEnabled;
    public float rejoinTimeout;

    /// <summary>
    /// Fills the shared instance; a second parse replaces every collection instead of merging.
    /// </summary>
    public static void ParseJson(string json) {
        JsonConvert.PopulateObject(json, Get, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
    }

    /// <summary>
    /// Returns null for an unknown fish id.
    /// </summary>
    public FishModel GetFishModel(int id) {
        FishModel model;
        fish.TryGetValue(id, out model);
        return model;
    }

    public RoomModel GetRoomModel(int id) {
        return rooms[id];
    }

    public RarityPricesModel GetRarityPricesModel(int rarity) {
        return rarityPrices[rarity];
    }
}
