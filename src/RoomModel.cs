/// <summary>
/// One fishery room. lossTrophies is negative; the prize is twice the entry fee.
/// </summary>
public class RoomModel {
    public string image;
    public string backgroundPrefab;
    public string fontColor;
    public string gear;
    public string sceneBundle;
    public string assetsBundle;
    public int entryFee;
    public int requiredTrophies;
    public int maxTrophies;
    public int winTrophies;
    public int lossTrophies;
}
