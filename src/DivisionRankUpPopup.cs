using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf.Collections;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Shows the player's new, higher position in the division.
/// </summary>
public class DivisionRankUpPopup : AWindow<DivisionRankUpPopupConnector>
{
    public DivisionRankUpPopup() : base("GUI/RankingWindow/DivisionRankUpPopup", ESortLayer.POPUP)
    {
        isFullScreen = false;
    }

    public void Start(RepeatedField<LeagueUpdate.Types.LeaguePosition> ranking)
    {
        LeagueUpdate.Types.LeaguePosition me = ranking.First(p => Singleton<Player>.Get.IsMe(p.Player.Id));
        connector.positionText.text = L.Loc("league_rank_up", "position", me.Postion.ToString());
        connector.scoreText.text = me.Score.ToString();
        LeagueModel league = Singleton<LeaguesManager>.Get.CurrentLeagueModel();
        connector.leagueName.text = L.Loc(league.name);
        connector.leagueIcon.sprite = Resources.Load<Sprite>(league.icon);
        connector.okButton.onClick.AddListener(OnOkButton);
    }

    /// <summary>
    /// The server then counts this position as seen; back to the home screen and its bars.
    /// </summary>
    private void OnOkButton()
    {
        Singleton<ConnectionHandler>.Get.SendNotification(new LeagueResultsSeen(), true);
        Singleton<WindowManager>.Get.Pop<DivisionRankUpPopup>();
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
