using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// One row of the ranking window's lists: a player, a league zone separator (null row), the
/// placeholder for skipped ranks (row without Player) or, in the division overview, a league.
/// </summary>
public class RankingElement : MonoBehaviour, IBarrelChanged
{
    public Text rank;
    public Text playerName;
    public Text trophies;
    public Image icon;
    public GameObject highlight;

    public void OnPositionChanged(int i)
    {
        RankingWindow window = MainScreenWindow.Get.RankingWindow;
        if (window.CurrentRankingType == RankingType.Divisions)
        {
            LeagueModel league = window.divisions[i];
            rank.text = (i + 1).ToString();
            playerName.text = L.Loc(league.name);
            trophies.text = string.Empty;
            icon.sprite = Resources.Load<Sprite>(league.icon);
            highlight.SetActive(league.id == Singleton<LeaguesManager>.Get.leagueId);
            return;
        }

        PlayerRank row = window.CurrentRanking[i];
        highlight.SetActive(row != null && row.Player != null && Singleton<Player>.Get.IsMe(row.Player.Id));
        rank.text = string.Empty;
        trophies.text = string.Empty;
        if (row == null)
        {
            playerName.text = L.Loc(i == window.promotionZoneIndex ? "league_promotion_zone" : "league_relegation_zone");
            return;
        }
        if (row.Player == null)
        {
            playerName.text = "... " + window.OmmittedPositions + " ...";
            return;
        }

        playerName.text = row.Player.Name;
        if (window.CurrentRankingType == RankingType.LeagueRanking)
        {
            // League rows keep the score in Rank; the position skips the separator rows above.
            rank.text = window.CurrentRanking.Take(i + 1).Count(r => r != null).ToString();
            trophies.text = row.Rank.ToString();
        }
        else
        {
            rank.text = row.Rank.ToString();
            trophies.text = row.Player.Trophies.ToString();
        }
    }
}
