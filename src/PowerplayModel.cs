/// <summary>
/// parameter is the powerplay's duration in seconds.
/// </summary>
public class PowerplayModel {
    public float parameter;
}
