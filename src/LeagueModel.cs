/// <summary>
/// name is a text id; a higher order is a higher league.
/// </summary>
public class LeagueModel {
    public int id;
    public int order;
    public string name;
    public string icon;
}
