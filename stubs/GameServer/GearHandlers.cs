// Stand-in for the game server's gear: the player's pieces and presets, upgrades paid with cards and
// gold, preset changes and the selected preset.
using System.Linq;
using System.Text.Json;
using Com.Dorvoro.Mango.Pvp.Messages;

public partial class GameServer
{
    public readonly GearResponse gear = new GearResponse
    {
        Pieces = { new GearPiece { ModelId = 1, Level = 1, Quantity = 1 }, new GearPiece { ModelId = 2, Level = 1, Quantity = 1 }, new GearPiece { ModelId = 3, Level = 1, Quantity = 1 }, new GearPiece { ModelId = 4, Level = 1, Quantity = 1 } },
        Presets = { new GearPreset { Index = 0, Rod = 1, Reel = 2, Gear3 = 3 }, new GearPreset { Index = 1, Rod = 4, Reel = 2, Gear3 = 3 }, new GearPreset { Index = 2, Rod = 1, Reel = 2, Gear3 = 3 } }
    };

    partial void RegisterGearHandlers()
    {
        On<SelectPresetNotification>(r =>
        {
            gear.CurrentPreset = r.Index;
            return Reply();
        });
        On<GearUpgradeRequest>(r =>
        {
            GearPiece piece = gear.Pieces.First(p => p.ModelId == r.PieceId);
            JsonElement model = JsonDocument.Parse(this.model).RootElement.GetProperty("gear").GetProperty(r.PieceId.ToString());
            JsonElement cards = model.GetProperty("upgradeCards"), costs = model.GetProperty("upgradeCosts");
            int level = piece.Level - 1;
            if (level < cards.GetArrayLength() && piece.Quantity >= cards[level].GetInt32() && player.Gold >= costs[level].GetInt32())
            {
                piece.Quantity -= cards[level].GetInt32();
                player.Gold -= costs[level].GetInt32();
                piece.Level++;
            }
            return Reply(player.Clone(), new GearUpgradeResponse { Gear = gear.Clone() });
        });
        On<ChangeGearPreset>(r =>
        {
            gear.Presets[r.Preset.Index] = r.Preset;
            return Reply(new ChangeGearPresetResponse { Gear = gear.Clone() });
        });
    }
}
