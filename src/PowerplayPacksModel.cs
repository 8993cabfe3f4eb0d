/// <summary>
/// A powerplay pack sold through the server chest with id chestId.
/// </summary>
public class PowerplayPacksModel {
    public int chestId;
}
