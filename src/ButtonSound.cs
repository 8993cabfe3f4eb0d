/*
 * Plays the shared button-click sound through the global sound manager by adding PlaySound to the
 * onClick event of the Button on the same object, in Start and on each Refresh call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class ButtonSound : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(PlaySound);
    }

    public void Refresh()
    {
        GetComponent<Button>().onClick.AddListener(PlaySound);
    }

    private void PlaySound()
    {
        GlobalManager.instance.soundManager.PlaySingle(GlobalManager.instance.soundManager.buttonClick);
    }
    
}
