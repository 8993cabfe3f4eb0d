/*
 * Maps the current gear preset to its gear models and lists the gear models of each kind, all read
 * from Model's gear dictionary.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Gear models of the current preset, and every gear model of each kind in id order.
/// </summary>
public static class ModelMapper {
    public static GearModel CurrentGear1 {
        // The preset gives a gear id, and the dictionary indexer throws for an id that is missing
        // from Model.
        get { return Model.Get.gear[PresetMapper.Gear1(GearManager.Get.CurrentPreset)]; }
    }

    public static GearModel CurrentGear2 {
        get { return Model.Get.gear[PresetMapper.Gear2(GearManager.Get.CurrentPreset)]; }
    }

    public static GearModel CurrentGear3 {
        get { return Model.Get.gear[PresetMapper.Gear3(GearManager.Get.CurrentPreset)]; }
    }

    public static List<GearModel> GetListOfGear1Model {
        get { return ListOfKind(GearManagerMapper.Gear1Kind); }
    }

    public static List<GearModel> GetListOfGear2Model {
        get { return ListOfKind(GearManagerMapper.Gear2Kind); }
    }

    public static List<GearModel> GetListOfGear3Model {
        get { return ListOfKind(GearManagerMapper.Gear3Kind); }
    }

    private static List<GearModel> ListOfKind(string kind) {
        // Builds a new list on each call, sorted by id; if no gear has that kind, the list is
        // empty.
        return Model.Get.gear.Values.Where(gear => gear.kind == kind).OrderBy(gear => gear.id).ToList();
    }
}
