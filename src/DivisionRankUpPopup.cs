using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf.Collections;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Shown when the player moved up in the division: the league, the player's avatar and score.
/// </summary>
public class DivisionRankUpPopup : AWindow<PromotionPopupConnector>
{
    public DivisionRankUpPopup() : base("GUI/RankingWindow/DivisionRankUpPopup", ESortLayer.POPUP)
    {
        isFullScreen = false;
    }

    public void Start(RepeatedField<LeagueUpdate.Types.LeaguePosition> ranking)
    {
        LeagueUpdate.Types.LeaguePosition me = ranking.First(p => Singleton<Player>.Get.IsMe(p.Player.Id));
        LeagueModel league = Singleton<LeaguesManager>.Get.CurrentLeagueModel();
        connector.leagueImage.sprite = Resources.Load<Sprite>(league.icon);
        connector.leagueName.text = L.Loc(league.name);
        connector.avatar.sprite = GlobalManager.instance.spriteController.defaultAvatar;
        FacebookManager.Get.GetAvatar(Singleton<Player>.Get.facebookId, (id, image) => connector.avatar.sprite = image);
        connector.trophiesLabel.text = me.Score.ToString();
        connector.continueButton.onClick.AddListener(OnOkButton);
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
