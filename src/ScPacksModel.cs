/// <summary>
/// A soft-currency pack: quantity of currency for price; name is a text id, icon a sprite path.
/// </summary>
public class ScPacksModel {
    public int id;
    public string name;
    public string icon;
    public int quantity;
    public int price;
}
