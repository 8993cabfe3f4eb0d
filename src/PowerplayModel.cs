/// <summary>
/// parameter is the powerplay's duration in seconds.
/// </summary>
public class PowerplayModel {
    public int id;
    public float parameter;
}
