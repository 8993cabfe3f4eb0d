/// <summary>
/// BarrelScroll used by the room details popup.
/// </summary>
public class BarrelScrollVertical : BarrelScroll
{
}
