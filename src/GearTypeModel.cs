/// <summary>
/// lockit is the text id of the type ("Baitcasting", "Spinning", ...) and names the reel mount point.
/// </summary>
public class GearTypeModel {
    public string lockit;
}
