using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Gear kinds: gear 1 is the rod, gear 2 the reel, gear 3 the lure.
/// </summary>
public static class GearManagerMapper {
    public const string Gear1Kind = "rod";
    public const string Gear2Kind = "reel";
    public const string Gear3Kind = "gear3";

    /// <summary>
    /// Id of the preset's gear of that kind.
    /// </summary>
    public static int GearId(GearPreset preset, string kind) {
        if (kind == Gear1Kind) return PresetMapper.Gear1(preset);
        if (kind == Gear2Kind) return PresetMapper.Gear2(preset);
        return PresetMapper.Gear3(preset);
    }
}
