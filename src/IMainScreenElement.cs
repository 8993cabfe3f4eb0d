/// <summary>
/// A view that MainScreenWindow shows one at a time.
/// </summary>
public interface IMainScreenElement
{
    bool IsVisible { set; }
}
