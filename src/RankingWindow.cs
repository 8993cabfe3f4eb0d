/*
 * Ranking window with three tabs (trophies, friends and league) plus a divisions list reached from
 * the league tab. SwitchRanking records the chosen tab in currentRanking, toggles the tab buttons
 * and sends a server request. The matching registered callback later rebuilds one list and
 * initializes barrelScrollRanking with it. Each callback ignores its reply unless its tab is still
 * current, so a late reply cannot overwrite another tab. Every rebuild first clears all lists
 * through OnNewRanking. The rebuilt list is exposed through CurrentRanking. A null entry in the
 * league list, or the shared emptyPlayer in the trophies list, stands for a separator row.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Com.Dorvoro.Roommultiplayer.Messages;
using Com.Dorvoro.Mango.Pvp.Messages;

#pragma warning disable CS0618

public class RankingWindow : ViewBase<RankingWindowConnector>, IMainScreenElement
{
    /// <summary>
    /// Players ranked around the local player, taken from the last RankingResponse. In the trophies
    /// list they follow topPlayers.
    /// </summary>
    private List<PlayerRank> neighbors = new List<PlayerRank>();
    /// <summary>
    /// Players at the top of the trophies ranking. When a gap follows them, emptyPlayer is appended
    /// as the last entry.
    /// </summary>
    private List<PlayerRank> topPlayers = new List<PlayerRank>();
    
    /// <summary>
    /// Concatenation of topPlayers and neighbors, in that order.
    /// </summary>
    private List<PlayerRank> trophiesRanking = new List<PlayerRank>();
    private List<PlayerRank> friendsRanking = new List<PlayerRank>();
    /// <summary>
    /// League rows in server position order. A null entry marks a zone boundary.
    /// </summary>
    public List<PlayerRank> leagueRanking = new List<PlayerRank>();
    
    /// <summary>
    /// One shared instance, appended to topPlayers to mark skipped ranks.
    /// </summary>
    private PlayerRank emptyPlayer = new PlayerRank();

    /// <summary>
    /// All leagues from the Model, ordered by descending order value, shown by the divisions
    /// scroll.
    /// </summary>
    public List<LeagueModel> divisions;

    /// <summary>
    /// Start runs here, so callbacks and button listeners are registered as soon as the view is
    /// built.
    /// </summary>
    public RankingWindow(Transform parent) : base("GUI/RankingWindow/RankingWindow", parent, ESortLayer.MAIN)
    {
        Start();
    }

    private RankingType currentRanking;


    public RankingType CurrentRankingType
    {
        get { return currentRanking; }
    }

    public List<PlayerRank> CurrentRanking
    {
        get
        {
            switch (currentRanking)
            {
                case RankingType.TrophiesRanking:
                    return trophiesRanking;
                case RankingType.FriendsRanking:
                    return friendsRanking;
                case RankingType.LeagueRanking:
                    return leagueRanking;
            }
            return null;
        }
    }
    /// <summary>
    /// Set by OnRankingResponse when topPlayers ends with the emptyPlayer marker.
    /// </summary>
    private bool ommittingPositions = false;

    /// <summary>
    /// Number of ranks hidden between the last real top player and the first neighbor, or -1 when
    /// nothing is hidden.
    /// </summary>
    public int OmmittedPositions
    {
        get
        {
            if (ommittingPositions)
            {
                // Count - 2 skips the appended emptyPlayer marker. For example, with the first
                // neighbor at rank 50 and the last top player at rank 10, this returns 50 - 10 - 1
                // = 39.
                return neighbors[0].Rank - topPlayers[topPlayers.Count - 2].Rank - 1;
            }
             return -1;
        }
    }

    public int TopPlayersCount
    {
        get { return topPlayers.Count; }

    }

    /// <summary>
    /// List index of the null row that closes the promotion zone, or -1 when there is none.
    /// </summary>
    public int promotionZoneIndex = 0;
    /// <summary>
    /// Local player's index in leagueRanking, counted after the separator rows are inserted.
    /// </summary>
    public int leaguesPlayerPosition = 0;

    /// <summary>
    /// Write-only property. Showing the window always reopens the trophies tab and requests fresh
    /// data. Hiding it releases both barrel scrolls.
    /// </summary>
    public bool IsVisible
    {
        set
        {
            if(value)
            {
                OnClickTrophyRankingButton();
            }
            if(!value)
            {
                connector.barrelScrollDivision.Uninitialize();
                connector.barrelScrollRanking.Uninitialize();
            }
            
            Visible = value;
        }
    }

	public void Start()
	{
        Visible = false;
        // Each registration is keyed on the message type. A reply is routed to its handler
        // whatever tab was open when the request went out.
        Singleton<ConnectionHandler>.Get.RegisterResponseCallback<RankingResponse>(OnRankingResponse, this);
        Singleton<ConnectionHandler>.Get.RegisterResponseCallback<FriendsRankingResponse>(OnFriendsRankingResponse, this);
        Singleton<ConnectionHandler>.Get.RegisterResponseCallback<LeagueUpdate>(OnLeagueUpdate, this);
        connector.trophyRankingButton.onClick.AddListener(OnClickTrophyRankingButton);
        connector.friendsRankingButton.onClick.AddListener(OnClickFriendsRankingButton);
        connector.leagueButton.onClick.AddListener(OnClickLeaguesRankingButton);
        connector.facebookButton.onClick.AddListener(OnClickConnectToFacebookButton);



        connector.showDivisionsButton.onClick.AddListener(OnShowDivisionsClick);
        connector.divisionsBackButton.onClick.AddListener(OnDivisionsBackButtonClick);
        
        divisions = Singleton<Model>.Get.leagues.Values.OrderByDescending(league => league.order).ToList();
        
        // Selecting the trophies tab sends the first RankingRequest.
        OnClickTrophyRankingButton();
	}

    public void Update()
    {
        if (currentRanking == RankingType.LeagueRanking)
        {
            // seasonEnd is compared with Time.realtimeSinceStartup, so it must be on that same
            // clock. The remaining time is clamped at zero, so the counter stops at zero rather
            // than going negative.
            float timeToEnd = Singleton<LeaguesManager>.Get.seasonEnd - Time.realtimeSinceStartup;
            connector.counter.text = GuiUtils.timeDiffToStr((int) Mathf.Max(0, timeToEnd));
        }
    }

    private void OnFriendsRankingResponse(FriendsRankingResponse msg)
    {
        if (currentRanking != RankingType.FriendsRanking)
        {
            return;
        }
        OnNewRanking();
        // OnNewRanking has already cleared the old list. This line replaces it with a new list
        // built from the message.
        friendsRanking = msg.Friends.ToList();
        connector.barrelScrollRanking.Init(friendsRanking.Count, 0);
        connector.barrelScrollRanking.SetScrollRectTop();
    }

    private void OnLeagueUpdate(LeagueUpdate msg)
    {
        if (currentRanking != RankingType.LeagueRanking)
        {
            return;
        }

        // Clearing happens before the league check. For an unknown LeagueId, the lists are left
        // empty and the scroll is not reinitialized.
        OnNewRanking();
        LeagueModel league;
        if (!Singleton<Model>.Get.leagues.ContainsKey(msg.LeagueId))
        {
            return;
        }
        // Stays 0 if the local player is not among the positions.
        leaguesPlayerPosition = 0;
        league = Singleton<Model>.Get.leagues[msg.LeagueId];
        // Rows are ordered by position. Each row's score is stored in the Rank field.
        List<LeagueUpdate.Types.LeaguePosition> sortedPositions = msg.Ranking.OrderBy(p => p.Postion).ToList();
        leagueRanking = new List<PlayerRank>();
        for (int i = 0; i < sortedPositions.Count; i++)
        {
            PlayerRank player = new PlayerRank();
            player.Player = sortedPositions[i].Player;
            player.Rank = sortedPositions[i].Score;
            leagueRanking.Add(player);
            if (player.Player.Id == Singleton<Player>.Get.playerID)
            {
                leaguesPlayerPosition = i;
            }
        }
        // Counts separators inserted at or before the player's row, because each one shifts that
        // row down by one.
        int add = 0;
        promotionZoneIndex = -1;
        // Walks from the bottom upward. Inserting at i therefore never moves the entries still to
        // be visited at lower indices. Example: deltas 1,1,0,0,0,0,0,0,-1,-1 give a null at 8 and
        // then at 2. That makes 12 rows, and a player at sorted index 5 ends up at row 6.
        for (int i = sortedPositions.Count - 1; i > 0; i--)
        {
            if (sortedPositions[i].NextLeagueDelta != sortedPositions[i - 1].NextLeagueDelta)
            {
                // The lower row starts the -1 zone, so a separator goes directly above it.
                if (sortedPositions[i].NextLeagueDelta == -1)
                {
                    leagueRanking.Insert(i, null);
                    if (i <= leaguesPlayerPosition)
                    {
                        add++;
                    }
                }
                // The upper row ends the +1 zone. If the deltas jump straight from 1 to -1, two
                // nulls end up at i.
                if (sortedPositions[i - 1].NextLeagueDelta == 1)
                {
                    promotionZoneIndex = i;
                    leagueRanking.Insert(promotionZoneIndex, null);

                    if (i <= leaguesPlayerPosition)
                    {
                        add++;
                    }
                }
            }
        }
        leaguesPlayerPosition += add;
        // When no row has delta 1, a closing promotion separator is appended at the end. Model's
        // lastDivision is the exception and gets no such separator.
        if (promotionZoneIndex == -1 && league.id != Singleton<Model>.Get.lastDivision.id)
        {
            promotionZoneIndex = leagueRanking.Count;
            leagueRanking.Insert(promotionZoneIndex, null);
        }
        connector.barrelScrollRanking.Init(leagueRanking.Count, 0);
        // Centers the scroll on the local player's row, shifted for the separators.
        connector.barrelScrollRanking.SetMiddleScreen(leaguesPlayerPosition);
        connector.divisionName.text = L.Loc(league.name);
        connector.leagueIcon.sprite = Resources.Load<Sprite>(league.icon);
    }

    void ShowDivisions()
    {
        connector.barrelScrollDivision.Uninitialize();
        connector.barrelScrollDivision.Init(divisions.Count, 0);
        // Centers on the league whose id matches LeaguesManager's current leagueId.
        connector.barrelScrollDivision.SetMiddleScreen(divisions.FindIndex(model => model.id == Singleton<LeaguesManager>.Get.leagueId));
        connector.barrelScrollRanking.gameObject.SetActive(false);
        connector.barrelScrollDivision.gameObject.SetActive(true);
        connector.leagueHeader.SetActive(false);
        connector.divisionsHeader.SetActive(true);
        connector.windowBG.enabled = false;
        connector.divisionBackground.SetActive(true);
    }

    /// <summary>
    /// Clears all five lists, so only the tab being rebuilt has data afterwards.
    /// </summary>
    void OnNewRanking()
    {
        neighbors.Clear();
        topPlayers.Clear();
        trophiesRanking.Clear();
        friendsRanking.Clear();
        leagueRanking.Clear();
    }
    private void OnRankingResponse(RankingResponse msg)
    {
        if (currentRanking != RankingType.TrophiesRanking)
        {
            return;
        }

        OnNewRanking();
        neighbors = msg.Neighbors.ToList();
        topPlayers = msg.TopPlayers.ToList();

        // A marker is needed only when ranks are skipped. Top ranks ending at 10 with neighbors
        // starting at 11 need none; neighbors starting at 50 do.
        if (currentRanking == RankingType.TrophiesRanking && neighbors.Count > 0 && topPlayers.Count > 0 &&
            (neighbors[0].Rank - topPlayers[topPlayers.Count - 1].Rank > 1))
        {
            ommittingPositions = true;   
            topPlayers.Add(emptyPlayer);
        }
        else
        {
            ommittingPositions = false;
        }

        trophiesRanking.AddRange(topPlayers);
        trophiesRanking.AddRange(neighbors);

        // Finds the local player's row. Entries with a null Player are skipped. If the player is
        // absent, the index ends equal to the list count.
        int playerIndex = 0;
        foreach (PlayerRank player in trophiesRanking)
        {
            if (player.Player != null)
            {
                if (Singleton<Player>.Get.IsMe(player.Player.Id))
                {
                    break;
                }
            }
            playerIndex++;
        }
        connector.barrelScrollRanking.Init(trophiesRanking.Count, 0);
        connector.barrelScrollRanking.SetMiddleScreen(playerIndex);
    }

    private void OnGetFriends(IEnumerable<string> ids)
    {
        FriendsRankingRequest request = new FriendsRankingRequest();
        foreach (string id in ids)
        {
            request.FriendsIds.Add(id);
        }
        // The local Facebook user id is added so the player also appears in the friends ranking.
        request.FriendsIds.Add(FacebookManager.Get.UserId);
        // The reply is handled by OnFriendsRankingResponse through the callback registered in
        // Start.
        Singleton<ConnectionHandler>.Get.SendRequest<FriendsRankingResponse>(request);
    }

    public void OnClickTrophyRankingButton()
    {
        SwitchRanking(RankingType.TrophiesRanking);
    }
    public void OnClickFriendsRankingButton()
    {
        SwitchRanking(RankingType.FriendsRanking);
        // Fills the row shown for the local player from the local Player data, not from a server
        // reply.
        connector.fbNotConnectedPlayer.playerName.text = Singleton<Player>.Get.playerName;
        connector.fbNotConnectedPlayer.trophies.text = Singleton<Player>.Get.trophies.ToString();
    }
    public void OnClickLeaguesRankingButton()
    {
        SwitchRanking(RankingType.LeagueRanking);
    }

    void OnShowDivisionsClick()
    {
        SwitchRanking(RankingType.Divisions);
    }

    void OnDivisionsBackButtonClick()
    {
        // Assigns the tab directly instead of calling SwitchRanking. The existing league list and
        // scroll are kept and no new request is sent. The tabs stay unchanged because Divisions
        // shares the league tab.
        currentRanking = RankingType.LeagueRanking;
        connector.barrelScrollRanking.gameObject.SetActive(true);
        connector.barrelScrollDivision.gameObject.SetActive(false);
        connector.leagueHeader.SetActive(true);
        connector.divisionsHeader.SetActive(false);
        connector.windowBG.enabled = true;
        connector.divisionBackground.SetActive(false);
    }

    void SwitchRanking(RankingType rankingType)
    {
        currentRanking = rankingType;
        connector.trophyRankingButton.gameObject.SetActive(currentRanking != RankingType.TrophiesRanking);
        connector.trophyTabActive.SetActive(currentRanking == RankingType.TrophiesRanking);
        connector.friendsRankingButton.gameObject.SetActive(currentRanking != RankingType.FriendsRanking);
        connector.friendsTabActive.SetActive(currentRanking == RankingType.FriendsRanking);
        // League and Divisions both count as the league tab.
        connector.leagueButton.gameObject.SetActive(currentRanking != RankingType.LeagueRanking && currentRanking != RankingType.Divisions);
        connector.leagueTabActive.SetActive(currentRanking == RankingType.LeagueRanking || currentRanking == RankingType.Divisions);

        switch (rankingType)
        {
            case RankingType.TrophiesRanking:
                SetPanels();
                Singleton<ConnectionHandler>.Get.SendRequest<RankingResponse>(new RankingRequest());
                break;
            case RankingType.FriendsRanking:
                SetPanels();
                // Without a Facebook login, no request is sent. SetPanels shows the connect panel
                // instead.
                if (FacebookManager.Get.IsLoggedIn)
                {
                    FacebookManager.Get.GetFriends(OnGetFriends);
                }
                break;
            case RankingType.LeagueRanking:
                SetPanels();
                // Sent as a notification. The server's LeagueUpdate reply reaches OnLeagueUpdate.
                Singleton<ConnectionHandler>.Get.SendNotification(new LeagueUpdateRequest());
                break;
            case RankingType.Divisions:
                // Divisions skips SetPanels and swaps the two scrolls itself.
                ShowDivisions();
                break;
        }
    }

    private void SetPanels()
    {
        connector.connectToFBPanel.SetActive(!FacebookManager.Get.IsLoggedIn && currentRanking == RankingType.FriendsRanking);
        connector.trophiesHeader.SetActive(currentRanking == RankingType.TrophiesRanking || currentRanking == RankingType.FriendsRanking);
        connector.leagueHeader.SetActive(currentRanking == RankingType.LeagueRanking);
        connector.divisionsHeader.SetActive(currentRanking == RankingType.Divisions);

        connector.scroll.gameObject.SetActive(true);
        // Uninitializing clears the previous tab's rows until the new reply rebuilds the scroll.
        connector.barrelScrollRanking.Uninitialize();
        
        connector.barrelScrollRanking.gameObject.SetActive(currentRanking != RankingType.Divisions);
        connector.barrelScrollDivision.gameObject.SetActive(currentRanking == RankingType.Divisions);
        
        connector.windowBG.enabled = currentRanking != RankingType.Divisions;
        connector.divisionBackground.SetActive(currentRanking == RankingType.Divisions);

        // Trophies and friends use normalBG; every other tab uses leagueBG.
        connector.windowBG.sprite = (currentRanking == RankingType.TrophiesRanking || currentRanking == RankingType.FriendsRanking) ? connector.normalBG : connector.leagueBG;
    }

    public void OnClickConnectToFacebookButton()
    {
        FacebookManager.Get.ConnectWithFacebook(OnConnectToFacebook);
    }

    /// <summary>
    /// After login, reopening the friends tab sends the friends request, now that a Facebook
    /// session exists.
    /// </summary>
    private void OnConnectToFacebook()
    {
        OnClickFriendsRankingButton();
    }
}
