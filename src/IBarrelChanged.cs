/// <summary>
/// A row of a BarrelScroll; told which list position it now shows.
/// </summary>
public interface IBarrelChanged
{
    void OnPositionChanged(int i);
}
