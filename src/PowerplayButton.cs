using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A HUD powerplay button: the player's own shows the charges left and uses the powerplay on
/// click; the opponent's only shows the countdown.
/// </summary>
public class PowerplayButton : MonoBehaviour
{
    public Button button;
    public Text chargesText;
    public Text counterText;

    private int powerplayId;
    private bool isEnemy;

    public void Init(int id, bool enemy)
    {
        powerplayId = id;
        isEnemy = enemy;
        button.interactable = !enemy;
        chargesText.gameObject.SetActive(!enemy);
        counterText.gameObject.SetActive(false);
        if (!enemy)
        {
            button.onClick.AddListener(() => GlobalManager.instance.powerPlayManager.UsePowerplay(powerplayId));
        }
    }

    private void Update()
    {
        if (!isEnemy)
        {
            chargesText.text = GlobalManager.instance.powerPlayManager.GetCharges(powerplayId).ToString();
        }
    }

    /// <summary>
    /// Counts the whole seconds left down to zero; the button cannot be clicked meanwhile. Stops
    /// early when the HUD is gone.
    /// </summary>
    public IEnumerator PowerplayCounter(float duration)
    {
        button.interactable = false;
        counterText.gameObject.SetActive(true);
        for (float left = duration; left > 0f && this != null; left -= Time.deltaTime)
        {
            counterText.text = Mathf.CeilToInt(left).ToString();
            yield return null;
        }

        if (this != null)
        {
            counterText.gameObject.SetActive(false);
            button.interactable = !isEnemy;
        }
    }
}
