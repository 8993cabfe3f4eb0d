using System.Collections.Generic;
using System.Linq;
using Com.Dorvoro.Mango.Pvp.Messages;

/// <summary>
/// Owned gear pieces and presets as the server last sent them; changes are handed on to the gear
/// screen and to the bottom bar's upgrade badge.
/// </summary>
public class GearManager : Singleton<GearManager> {
    public Dictionary<int, GearPiece> ownedPieces = new Dictionary<int, GearPiece>();

    private List<GearPreset> presets = new List<GearPreset>();
    private int currentPresetIndex;

    /// <summary>
    /// Later GearResponse pushes and the upgrade and preset answers go through the same handler.
    /// </summary>
    public void Init(GearResponse msg) {
        ApplyGear(msg);
        ConnectionHandler.Get.RegisterResponseCallback<GearResponse>(OnGearResponse, this);
        ConnectionHandler.Get.RegisterResponseCallback<GearUpgradeResponse>(response => OnGearResponse(response.Gear), this);
        ConnectionHandler.Get.RegisterResponseCallback<ChangeGearPresetResponse>(OnChangeGearPresetResponse, this);
    }

    public GearPreset CurrentPreset {
        get { return presets.First(preset => preset.Index == currentPresetIndex); }
    }

    public int CurrentPresetIndex {
        set { currentPresetIndex = value; }
    }

    /// <summary>
    /// True when the three pieces of the current preset belong to the same fishery.
    /// </summary>
    public bool IsComboActivated {
        get {
            GearPreset preset = CurrentPreset;
            int fishery = Model.Get.gear[PresetMapper.Gear1(preset)].fishery;
            return Model.Get.gear[PresetMapper.Gear2(preset)].fishery == fishery
                && Model.Get.gear[PresetMapper.Gear3(preset)].fishery == fishery;
        }
    }

    public bool AreUpgradesAvailable {
        get { return HowManyUpgradesAreAvailable > 0; }
    }

    public int HowManyUpgradesAreAvailable {
        get { return ownedPieces.Values.Count(CanUpgrade); }
    }

    /// <summary>
    /// A piece below its last level can be upgraded once it holds the cards that level needs; the
    /// soft-currency cost is checked when upgrading.
    /// </summary>
    public bool CanUpgrade(GearPiece piece) {
        GearModel model = Model.Get.gear[piece.ModelId];
        int level = piece.Level - 1;
        return level < model.upgradeCards.Count && piece.Quantity >= model.upgradeCards[level];
    }

    public void Upgrade(int gearId) {
        GearUpgradeRequest request = new GearUpgradeRequest();
        request.PieceId = gearId;
        ConnectionHandler.Get.SendRequest<GearUpgradeResponse>(request, null);
    }

    /// <summary>
    /// Asks the server to put the gear into the current preset in place of the piece of its kind.
    /// </summary>
    public void Equip(GearModel gear) {
        GearPreset current = CurrentPreset;
        GearPreset preset = new GearPreset { Index = current.Index, Rod = current.Rod, Reel = current.Reel, Gear3 = current.Gear3 };
        if (gear.kind == GearManagerMapper.Gear1Kind) preset.Rod = gear.id;
        else if (gear.kind == GearManagerMapper.Gear2Kind) preset.Reel = gear.id;
        else preset.Gear3 = gear.id;

        ChangeGearPreset request = new ChangeGearPreset();
        request.Preset = preset;
        ConnectionHandler.Get.SendRequest<ChangeGearPresetResponse>(request, null);
    }

    /// <summary>
    /// Nothing shows the opponent's gear, so nothing is kept.
    /// </summary>
    public void SetOpponentGearPreset(GearPiece reel, GearPiece rod, GearPiece gear3) {
    }

    private void ApplyGear(GearResponse msg) {
        ownedPieces = msg.Pieces.ToDictionary(piece => piece.ModelId);
        presets = msg.Presets.ToList();
        currentPresetIndex = msg.CurrentPreset;
    }

    private void OnGearResponse(GearResponse msg) {
        ApplyGear(msg);
        if (MainScreenWindow.Get != null) {
            MainScreenWindow.Get.GearScreenView.OnGearChange();
        }
        RefreshUpgradeNotification();
    }

    private void OnChangeGearPresetResponse(ChangeGearPresetResponse msg) {
        ApplyGear(msg.Gear);
        if (MainScreenWindow.Get != null) {
            MainScreenWindow.Get.GearScreenView.OnGearPresetChange();
        }
    }

    private void RefreshUpgradeNotification() {
        if (BottomBarView.Get != null) {
            BottomBarView.Get.SetUpgradeNotification(AreUpgradesAvailable);
        }
    }
}
