/*
 * Scene references that TopBarView fills with currencies and trophies and animates.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarConnector : MonoBehaviour
{
    public Text softCurrency;
    public Text hardCurrency;
    public Text trophies;
    public Animator animator;
}
