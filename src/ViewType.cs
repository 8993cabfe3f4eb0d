/// <summary>
/// Main-screen views that MainScreenWindow.OnChangeScreenButton switches between.
/// </summary>
public enum ViewType
{
    Gear,
    Home,
    Room,
    Ranking,
    Shop,
    None
}
