/// <summary>
/// Sent by name and number; FINISH_TUTORIAL is the last step.
/// </summary>
public enum TutorialStep {
    FINISH_TUTORIAL
}
