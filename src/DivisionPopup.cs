using UnityEngine;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Season result: final position, promotion or relegation and the league of the next season.
/// </summary>
public class DivisionPopup : AWindow<DivisionPopupConnector>
{
    public DivisionPopup() : base("GUI/RankingWindow/DivisionPopup", ESortLayer.POPUP)
    {
        isFullScreen = false;
    }

    public void Start(LeagueUpdate.Types.SeasonEnd seasonEnd)
    {
        string result = seasonEnd.Promotion ? "league_promotion" : seasonEnd.Relegation ? "league_relegation" : "league_stay";
        connector.resultText.text = L.Loc(result);
        connector.positionText.text = seasonEnd.Position.ToString();
        LeagueModel nextLeague;
        if (Singleton<Model>.Get.leagues.TryGetValue(seasonEnd.NextLeagueId, out nextLeague))
        {
            connector.leagueName.text = L.Loc(nextLeague.name);
            connector.leagueIcon.sprite = Resources.Load<Sprite>(nextLeague.icon);
        }
        connector.rewardPanel.SetActive(seasonEnd.Chest != null);
        connector.okButton.onClick.AddListener(OnOkButton);
    }

    /// <summary>
    /// Tells the server the result was seen and returns to the home screen, which brings the bars
    /// back.
    /// </summary>
    private void OnOkButton()
    {
        Singleton<ConnectionHandler>.Get.SendNotification(new LeagueResultsSeen(), true);
        Singleton<WindowManager>.Get.Pop<DivisionPopup>();
        MainScreenWindow.Get.OnChangeScreenButton(ViewType.Home);
    }

    public override void OnFinish()
    {
    }

    public override void OnFreeze()
    {
    }

    public override void OnUnfreeze()
    {
    }

    public override void Update()
    {
    }
}
