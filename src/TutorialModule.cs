/// <summary>
/// Sent by name and number; FISHERY is the last module.
/// </summary>
public enum TutorialModule {
    FISHERY
}
