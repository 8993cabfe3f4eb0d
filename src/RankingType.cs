/// <summary>
/// Tabs of the ranking window; Divisions is the league tab's division overview.
/// </summary>
public enum RankingType
{
    TrophiesRanking,
    FriendsRanking,
    LeagueRanking,
    Divisions
}
