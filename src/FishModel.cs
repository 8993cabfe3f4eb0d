/// <summary>
/// prefab is the asset name of the fish inside the room's bundle.
/// </summary>
public class FishModel {
    public string name;
    public string prefab;
}
