/*
 * Inspector-assigned references used by RankingWindow. They are grouped into the shared list area,
 * the tab buttons, the league header and the divisions view.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingWindowConnector : MonoBehaviour
{
    /// <summary>
    /// Shows whichever of the trophies, friends or league lists is current.
    /// </summary>
    public BarrelScroll barrelScrollRanking;
    public ScrollRect scroll;
    /// <summary>
    /// Its sprite switches between normalBG and leagueBG. It is disabled while divisions are shown.
    /// </summary>
    public Image windowBG;
    public GameObject connectToFBPanel;
    public Button facebookButton;
    public GameObject trophiesHeader;
    /// <summary>
    /// Row filled with the local player's name and trophies on the friends tab.
    /// </summary>
    public RankingElement fbNotConnectedPlayer;

    [Header("Tabs")]
    public Button trophyRankingButton;
    public Button friendsRankingButton;
    public Button leagueButton;

    public GameObject trophyTabActive;
    public GameObject friendsTabActive;
    public GameObject leagueTabActive;

    [Header("Leagues")]
    public GameObject leagueHeader;
    public Image leagueIcon;
    public Text counter;
    public Text divisionName;
    public Button showDivisionsButton;
    public Sprite leagueBG;
    public Sprite normalBG;
    
    [Header("Divisions")]
    public GameObject divisionsHeader;
    public Button divisionsBackButton;
    /// <summary>
    /// Lists RankingWindow's divisions. It is active only in the divisions view.
    /// </summary>
    public BarrelScroll barrelScrollDivision;
    public GameObject divisionBackground;
}
