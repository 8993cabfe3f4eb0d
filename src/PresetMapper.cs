using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Gear ids of a preset by gear number.
/// </summary>
public static class PresetMapper {
    public static int Gear1(GearPreset preset) {
        return preset.Rod;
    }

    public static int Gear2(GearPreset preset) {
        return preset.Reel;
    }

    public static int Gear3(GearPreset preset) {
        return preset.Gear3;
    }
}
