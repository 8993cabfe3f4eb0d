/*
 * Holds the opponent name and countdown texts that OpponentConnectionLost fills in.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpponentConnectionLostConnector : MonoBehaviour
{
    public Text playerName;
    public Text timer;
}
