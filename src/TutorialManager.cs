/*
 * Tracks whether the tutorial is running and reports each step to the server as a TutorialUpdate.
 */
using Com.Dorvoro.Mango.Pvp.Messages;

public class TutorialManager : Singleton<TutorialManager> {
    private bool isTutorial = false;
    public bool ftueEnabled = true;
    public static int tutorialVersion = 1;
    public static TutorialModule lastModule = TutorialModule.FISHERY;
    public static TutorialStep lastStep = TutorialStep.FINISH_TUTORIAL;

    public bool IsTutorial
    {
        // Reads true only while both the tutorial flag and ftueEnabled are set.
        get { return isTutorial && ftueEnabled; }
        set { isTutorial = value; }
    }

    public void SendTutorialUpdate(TutorialModule module, TutorialStep step) {
        // Only FISHERY with FINISH_TUTORIAL counts as the last step, which ends the tutorial
        // locally.
        bool isLastStep = module == lastModule && step == lastStep;
        IsTutorial = !isLastStep;
        
        var tutorialUpdate = new TutorialUpdate();
        tutorialUpdate.ModuleName = module.ToString();
        tutorialUpdate.StepName = step.ToString();
        tutorialUpdate.Version = tutorialVersion;
        // Module and step go out both as names and as their enum values.
        tutorialUpdate.ModuleOrder = (int) module;
        tutorialUpdate.StepOrder = (int) step;
        tutorialUpdate.IsLastStep = isLastStep;

        ConnectionHandler.Get.SendNotification(tutorialUpdate);
    }
}
