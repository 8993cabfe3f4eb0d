/*
 * Non-full-screen tutorial popup with a blend. Start turns off WindowManager's pop blend and wires
 * the continue button, which pops the popup. The lifecycle overrides are empty.
 */
using UnityEngine.UI;

using Com.Dorvoro.Roommultiplayer.Messages;


public class TutorialGameRulesPopup : AWindow<TutorialGameRulesPopupConnector>
{
    public TutorialGameRulesPopup() : base("GUI/RoomSelection/TutorialGameRulesPopup", ESortLayer.POPUP)
    {
        isFullScreen = false;
        hasBlend = true;
    }

    public void Start()
    {
        // Called on every Start, so the blend setting applies each time the popup opens.
        Singleton<WindowManager>.Get.SetBlendActivePop(false);

        //ADDS HANDLERS TO THE BUTTONS
        connector.continueButton.onClick.SetListener(OnContinueButton);
    }
    
    private void OnContinueButton()
    {
        Singleton<WindowManager>.Get.Pop<TutorialGameRulesPopup>();
    }

    public override void Update () 
    {
    }
    
    public override void OnFreeze()
    {
    }
    
    public override void OnUnfreeze()
    {
    }
    
    public override void OnFinish()
    {
    }
    
}
