/// <summary>
/// What PowerPlayManager calls on every powerplay, whatever its singleton type.
/// </summary>
public interface IPowerplay
{
    int Id { get; }
    void OnPowerplay();
    void OnPowerplayEnd();
    void OnOpponentPowerplay();
    void OnOpponentPowerplayEnd();
    void Update();
    void OpponentUpdate();
}
