/*
 * Scene references the match HUD reaches: both reeling bars, name, round and timer texts, and
 * parents for each side's powerplay buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHudConnector : MonoBehaviour
{
    public ReelingBar reelingBarMe;
    public ReelingBar reelingBarEnemy;
    public Button aimButton;
    public Transform pullButton;
    public Transform lenses;
    public Text playerName;
    public Text enemyName;
    public Text roundText;
    public Text timerText;
    public Transform powerplayButtons;
    public Transform enemyPowerplayButtons;
}
