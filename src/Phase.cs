/// <summary>
/// The opponent's state codes as the server sends them in OpponentInfoResponse.State.
/// </summary>
public enum Phase
{
    FISHING = 1,
    FIGHT = 2,
    CATCH = 3
}
