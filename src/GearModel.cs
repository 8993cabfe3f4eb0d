using System.Collections.Generic;

/// <summary>
/// One piece of gear. kind is one of the GearManagerMapper kinds; type keys Model.gearTypes.
/// stats maps a stat's text id to its value at each level (index 0 is level 1); upgradeCards and
/// upgradeCosts give the cards and soft currency needed to leave each level.
/// </summary>
public class GearModel {
    public int id;
    public string name;
    public string icon;
    public string model;
    public string kind;
    public int type;
    public int rarity;
    public int fishery;
    public float comboBonus;
    public Dictionary<string, List<float>> stats;
    public List<int> upgradeCards;
    public List<int> upgradeCosts;
}
