/*
 * Defines the data messages for the Pvp namespace. Each one is a sealed partial class over
 * ReflectedMessage<T> that holds plain auto-properties and gets its schema from a static
 * Descriptor. Top-level classes index PvpMessagesReflection.Descriptor.MessageTypes in file order
 * from 0 to 85. Classes inside a Types holder index their parent's Descriptor.NestedTypes instead.
 * Larger payloads are built by composing smaller ones: Fish, GearPiece, GearResponse and Chest
 * recur as fields in several messages, and InitResponse and MatchRejoin bundle many of them into
 * one tree. Each instance owns its own properties, and no state is shared between messages.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Com.Dorvoro.Roommultiplayer.Messages;

namespace Com.Dorvoro.Mango.Pvp.Messages {
  public sealed partial class InitRequest : ReflectedMessage<InitRequest> {
    /// <summary>
    /// The index must equal this message's position in the file descriptor's MessageTypes list,
    /// which follows declaration order in the schema. If the two disagree, Descriptor silently
    /// returns another message's schema and reflection-based code reads the wrong fields. For
    /// example, with 0 here, InitRequest gets the first message type and InitResponse below gets
    /// the second.
    /// </summary>
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[0];
    public int Version { get; set; }
  }
  public sealed partial class InitResponse : ReflectedMessage<InitResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[1];
    /// <summary>
    /// Message-typed properties start null and stay null until assigned. A reader of InitResponse
    /// must therefore null-check Chests, Gear, Shop, MatchRejoin, Unlocks, League, PowerplayUpdate
    /// and Collection before use. The same holds for every message-typed property in this file.
    /// </summary>
    public ChestsResponse Chests { get; set; }
    public GearResponse Gear { get; set; }
    public ShopResponse Shop { get; set; }
    /// <summary>
    /// MatchRejoin itself nests RoomInfo, OpponentInfo, FisheryInit and Fish, so a single
    /// InitResponse can carry a tree three or more levels deep. Any of those levels may be null.
    /// </summary>
    public MatchRejoin MatchRejoin { get; set; }
    public UnlocksUpdate Unlocks { get; set; }
    public LeagueUpdate League { get; set; }
    public PowerplayUpdate PowerplayUpdate { get; set; }
    /// <summary>
    /// Left false unless assigned, since bool properties start at their default. A reader cannot
    /// tell "false" from "never set" with this property alone.
    /// </summary>
    public bool UpdateNeeded { get; set; }
    public CollectionResponse Collection { get; set; }
  }
  public sealed partial class OpponentInfoRequest : ReflectedMessage<OpponentInfoRequest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[2];
    /// <summary>
    /// Every PlayerId in this file is a long. Values taken from one message can be copied into
    /// another without conversion or narrowing.
    /// </summary>
    public long PlayerId { get; set; }
  }
  public sealed partial class OpponentInfoResponse : ReflectedMessage<OpponentInfoResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[3];
    /// <summary>
    /// Rod, Reel and Gear3 here are full GearPiece objects carrying ModelId, Level and Quantity.
    /// GearPreset uses the same three names for plain ints. Values cannot be assigned across the
    /// two directly; code moving between them has to pick which GearPiece field, if any, the int
    /// corresponds to.
    /// </summary>
    public GearPiece Reel { get; set; }
    public Fish Fish { get; set; }
    public int State { get; set; }
    public GearPiece Rod { get; set; }
    public GearPiece Gear3 { get; set; }
  }
  public sealed partial class SpawnedFish : ReflectedMessage<SpawnedFish> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[4];
    /// <summary>
    /// SpawnedFish entries only appear inside FisheryInit.Fishes. Each entry pairs a FishEntryId
    /// with a Stars count, and no range is enforced on either.
    /// </summary>
    public int FishEntryId { get; set; }
    public int Stars { get; set; }
  }
  public sealed partial class FisheryInit : ReflectedMessage<FisheryInit> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[5];
    /// <summary>
    /// Get-only and created with the object, so Fishes is never null and starts empty. Callers fill
    /// it with Add or AddRange rather than assigning a new list. This holds for every RepeatedField
    /// property in this file.
    /// </summary>
    public RepeatedField<SpawnedFish> Fishes { get; } = new();
    /// <summary>
    /// TargetFishId is a lone int with nothing tying it to an entry in Fishes. It is not checked
    /// against any FishEntryId, and MatchRejoin carries its own separate TargetFishId.
    /// </summary>
    public int TargetFishId { get; set; }
    public RepeatedField<int> EnemyPowerplays { get; } = new();
  }
  public sealed partial class MiniRoundStart : ReflectedMessage<MiniRoundStart> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[6];
    /// <summary>
    /// Round and MiniRoundTime are independent ints. MiniRoundEnd.NextRound is a separate value,
    /// and nothing here checks that it follows Round.
    /// </summary>
    public int Round { get; set; }
    public int MiniRoundTime { get; set; }
  }
  public sealed partial class StartTarget : ReflectedMessage<StartTarget> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[7]; }
  public sealed partial class OpponentStartTarget : ReflectedMessage<OpponentStartTarget> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[8]; }
  public sealed partial class AimingUpdate : ReflectedMessage<AimingUpdate> {
    /// <summary>
    /// AimingUpdate and OpponentAimingUpdate have the same shape but are distinct types. Passing
    /// one on as the other means building a new instance and copying X and Y; a cast will not work.
    /// </summary>
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[9];
    public double X { get; set; }
    public double Y { get; set; }
  }
  public sealed partial class OpponentAimingUpdate : ReflectedMessage<OpponentAimingUpdate> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[10];
    public double X { get; set; }
    public double Y { get; set; }
  }
  public sealed partial class CastRod : ReflectedMessage<CastRod> {
    /// <summary>
    /// CastRod carries only coordinates. OpponentCastRod adds a PlayerId, so relaying a cast
    /// requires supplying the player's id from outside the message.
    /// </summary>
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[11];
    public double X { get; set; }
    public double Y { get; set; }
  }
  public sealed partial class CastRodResponse : ReflectedMessage<CastRodResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[12];
    /// <summary>
    /// The reply to a cast is a full Fish, or null when the sender leaves it unset. Readers should
    /// null-check before reading its scores or flags.
    /// </summary>
    public Fish Fish { get; set; }
  }
  public sealed partial class OpponentCastRod : ReflectedMessage<OpponentCastRod> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[13];
    public long PlayerId { get; set; }
    public double X { get; set; }
    public double Y { get; set; }
  }
  public sealed partial class Fish : ReflectedMessage<Fish> {
    /// <summary>
    /// Fish is shared by CastRodResponse, OpponentInfoResponse, MiniRoundEnd (twice), MatchRejoin
    /// and PlayerProfileResponse.BestFish. A field added or changed here affects all of those
    /// payloads at once.
    /// </summary>
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[14];
    public int FishId { get; set; }
    public double Weight { get; set; }
    public int RemainingSeconds { get; set; }
    public bool IsTargetFish { get; set; }
    public int Stars { get; set; }
    public int AccuracyBonus { get; set; }
    public bool IsCaught { get; set; }
    /// <summary>
    /// The four part scores and TotalScore are independent doubles. Nothing in these classes
    /// derives TotalScore from the parts or keeps them consistent, so each must be set explicitly
    /// by whoever builds the message.
    /// </summary>
    public double WeightScore { get; set; }
    public double AimingScore { get; set; }
    public double TimeScore { get; set; }
    public double TargetScore { get; set; }
    public bool IsWinner { get; set; }
    public double TotalScore { get; set; }
  }
  public sealed partial class FishBite : ReflectedMessage<FishBite> {
    /// <summary>
    /// FishBite carries Stars, but OpponentFishBite below carries only FishId and AccuracyBonus. A
    /// handler for the opponent's bite has no star count in the message.
    /// </summary>
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[15];
    public int FishId { get; set; }
    public int AccuracyBonus { get; set; }
    public int Stars { get; set; }
  }
  public sealed partial class OpponentFishBite : ReflectedMessage<OpponentFishBite> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[16];
    public int FishId { get; set; }
    public int AccuracyBonus { get; set; }
  }
  public sealed partial class FishMissed : ReflectedMessage<FishMissed> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[17]; }
  public sealed partial class OpponentFishMissed : ReflectedMessage<OpponentFishMissed> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[18]; }
  public sealed partial class DrawingProgress : ReflectedMessage<DrawingProgress> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[19];
    /// <summary>
    /// No range is enforced on Progress. Any double, including negatives, values above any expected
    /// maximum, or NaN, is stored as given.
    /// </summary>
    public double Progress { get; set; }
  }
  public sealed partial class OpponentDrawingProgress : ReflectedMessage<OpponentDrawingProgress> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[20];
    public double Progress { get; set; }
  }
  public sealed partial class FishCaught : ReflectedMessage<FishCaught> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[21];
    /// <summary>
    /// RemainingSeconds is an int here and in Fish, so fractional seconds are truncated by whoever
    /// fills it rather than by this class.
    /// </summary>
    public int RemainingSeconds { get; set; }
  }
  public sealed partial class FishCaughtResponse : ReflectedMessage<FishCaughtResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[22];
    /// <summary>
    /// FishCaughtResponse and OpponentFishCaught carry the same single double. This one reports the
    /// local player's miniround score and that one reports the other player's, under the same
    /// property name.
    /// </summary>
    public double MiniroundScore { get; set; }
  }
  public sealed partial class OpponentFishCaught : ReflectedMessage<OpponentFishCaught> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[23];
    public double MiniroundScore { get; set; }
  }
  public sealed partial class FishLost : ReflectedMessage<FishLost> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[24]; }
  public sealed partial class OpponentFishLost : ReflectedMessage<OpponentFishLost> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[25]; }
  public sealed partial class MiniRoundEnd : ReflectedMessage<MiniRoundEnd> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[26];
    /// <summary>
    /// MiniRoundEnd carries both Fish and OpponentFish with identical structure. Either may be null
    /// if the sender leaves it unset, as may RoomInfo.
    /// </summary>
    public int NextRound { get; set; }
    public RoomInfoResponse RoomInfo { get; set; }
    public Fish Fish { get; set; }
    public Fish OpponentFish { get; set; }
  }
  public sealed partial class MatchEnd : ReflectedMessage<MatchEnd> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[27]; }
  public sealed partial class GearPiece : ReflectedMessage<GearPiece> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[28];
    /// <summary>
    /// GearPiece is reused in GearResponse.Pieces and in OpponentInfoResponse's Rod, Reel and
    /// Gear3. Level and Quantity are plain ints with no bounds enforced.
    /// </summary>
    public int ModelId { get; set; }
    public int Level { get; set; }
    public int Quantity { get; set; }
  }
  public sealed partial class GearRequest : ReflectedMessage<GearRequest> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[29]; }
  public sealed partial class GearResponse : ReflectedMessage<GearResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[30];
    /// <summary>
    /// CurrentPreset is a plain int. Nothing here ties it to an entry in Presets or checks it
    /// against any GearPreset.Index, so a reader should handle a value that matches no preset.
    /// </summary>
    public RepeatedField<GearPiece> Pieces { get; } = new();
    public RepeatedField<GearPreset> Presets { get; } = new();
    public int CurrentPreset { get; set; }
  }
  public sealed partial class GearUpgradeRequest : ReflectedMessage<GearUpgradeRequest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[31];
    public int PieceId { get; set; }
  }
  public sealed partial class GearUpgradeResponse : ReflectedMessage<GearUpgradeResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[32];
    /// <summary>
    /// GearUpgradeResponse, ChangeGearPresetResponse and InitResponse.Gear all carry a full
    /// GearResponse. The same gear-handling code can take the payload from any of the three.
    /// </summary>
    public GearResponse Gear { get; set; }
  }
  public sealed partial class GearPreset : ReflectedMessage<GearPreset> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[33];
    /// <summary>
    /// Index, Rod, Reel and Gear3 are bare ints. Duplicate Index values across a Presets list are
    /// not rejected here.
    /// </summary>
    public int Index { get; set; }
    public int Rod { get; set; }
    public int Reel { get; set; }
    public int Gear3 { get; set; }
  }
  public sealed partial class ChangeGearPreset : ReflectedMessage<ChangeGearPreset> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[34];
    /// <summary>
    /// Changing a preset sends a whole GearPreset. SelectPresetNotification below carries only an
    /// Index int.
    /// </summary>
    public GearPreset Preset { get; set; }
  }
  public sealed partial class ChangeGearPresetResponse : ReflectedMessage<ChangeGearPresetResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[35];
    public GearResponse Gear { get; set; }
  }
  public sealed partial class SelectPresetNotification : ReflectedMessage<SelectPresetNotification> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[36];
    public int Index { get; set; }
  }
  public sealed partial class MatchPaused : ReflectedMessage<MatchPaused> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[37];
    public bool IsPaused { get; set; }
    /// <summary>
    /// DeltaMillis is a long with no sign enforced, so negative deltas are stored as given.
    /// </summary>
    public long DeltaMillis { get; set; }
    /// <summary>
    /// The setter routes every assigned value through S before storing it. The "" initializer
    /// writes straight into the backing field without calling S. A fresh instance therefore holds
    /// "", and a later assignment holds whatever S returns. Every string property in this file
    /// follows this pattern.
    /// </summary>
    public string PlayerName { get; set => field = S(value); } = "";
  }
  public sealed partial class PowerplayUse : ReflectedMessage<PowerplayUse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[38];
    /// <summary>
    /// PowerplayUse and OpponentUsedPowerplay have identical fields but are separate types.
    /// Forwarding one as the other means copying PlayerId and PowerplayId into a new instance.
    /// </summary>
    public long PlayerId { get; set; }
    public int PowerplayId { get; set; }
  }
  public sealed partial class OpponentUsedPowerplay : ReflectedMessage<OpponentUsedPowerplay> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[39];
    public long PlayerId { get; set; }
    public int PowerplayId { get; set; }
  }
  public sealed partial class SelectedPowerplays : ReflectedMessage<SelectedPowerplays> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[40];
    /// <summary>
    /// Powerplays is an ordered list of ints, so duplicates and order are kept exactly as added.
    /// The same holds for FisheryInit.EnemyPowerplays and MatchRejoin.SelectedPowerplays.
    /// </summary>
    public RepeatedField<int> Powerplays { get; } = new();
  }
  public sealed partial class ChestsRequest : ReflectedMessage<ChestsRequest> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[41]; }
  public sealed partial class Item : ReflectedMessage<Item> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[42];
    public string Type { get; set => field = S(value); } = "";
    public int ModelId { get; set; }
    public int Quantity { get; set; }
    /// <summary>
    /// Params has no fixed length. Consumers must check Count before indexing, since an Item may
    /// arrive with zero entries.
    /// </summary>
    public RepeatedField<double> Params { get; } = new();
  }
  public sealed partial class Chest : ReflectedMessage<Chest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[43];
    /// <summary>
    /// Id, IsOpened and IsOpening are independent. Nothing here prevents both flags from being true
    /// at once, so readers should decide which flag takes precedence.
    /// </summary>
    public int Id { get; set; }
    public RepeatedField<Item> Items { get; } = new();
    public bool IsOpened { get; set; }
    public bool IsOpening { get; set; }
  }
  public sealed partial class ChestsResponse : ReflectedMessage<ChestsResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[44];
    /// <summary>
    /// Duel, free and round chests each come as a seconds counter plus a list. The counters are
    /// ints, and nothing keeps them consistent with whether the matching list is empty.
    /// </summary>
    public int SecondsToDuelChestOpen { get; set; }
    public RepeatedField<Chest> DuelChests { get; } = new();
    public int SecondsToNextFreeChest { get; set; }
    public RepeatedField<Chest> FreeChests { get; } = new();
    public int SecondsToNextRoundChest { get; set; }
    public RepeatedField<Chest> RoundChests { get; } = new();
    public int WonRoundsNumber { get; set; }
  }
  public sealed partial class FreeChestOpen : ReflectedMessage<FreeChestOpen> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[45]; }
  public sealed partial class RoundChestOpen : ReflectedMessage<RoundChestOpen> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[46]; }
  public sealed partial class DuelChestOpen : ReflectedMessage<DuelChestOpen> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[47];
    /// <summary>
    /// DuelChestOpen and ChestInstantOpen pick a chest by an Index int, while BuyShopChest uses Id.
    /// Nothing in these classes ties either value to a position in a Chest list or to Chest.Id.
    /// </summary>
    public int Index { get; set; }
  }
  public sealed partial class BuyShopChest : ReflectedMessage<BuyShopChest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[48];
    public int Id { get; set; }
  }
  public sealed partial class ChestInstantOpen : ReflectedMessage<ChestInstantOpen> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[49];
    public int Index { get; set; }
  }
  public sealed partial class PlayerProfileRequest : ReflectedMessage<PlayerProfileRequest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[50];
    public long PlayerId { get; set; }
  }
  public sealed partial class PlayerProfileResponse : ReflectedMessage<PlayerProfileResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[51];
    public string PlayerName { get; set => field = S(value); } = "";
    public string FacebookId { get; set => field = S(value); } = "";
    public int Coins { get; set; }
    /// <summary>
    /// Trophies is a double here and in PlayerInfoResponse, but RoomTrophies.Trophies is an int.
    /// Moving values between them needs an explicit conversion in one direction.
    /// </summary>
    public double Trophies { get; set; }
    public int TotalEarnedCoins { get; set; }
    public int GamesWon { get; set; }
    public int GamesWon30 { get; set; }
    public int WinStreak { get; set; }
    public int BestFisheryID { get; set; }
    /// <summary>
    /// BestFish is a full Fish and may be null. BestFisheryID is a separate int that nothing here
    /// links to the Fish.
    /// </summary>
    public Fish BestFish { get; set; }
    public int DuelsPlayed { get; set; }
  }
  public sealed partial class ShopRequest : ReflectedMessage<ShopRequest> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[52]; }
  public sealed partial class ShopResponse : ReflectedMessage<ShopResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[53];
    public RepeatedField<int> Deals { get; } = new();
    /// <summary>
    /// SecondsToDealsEnd is a float, while every other seconds counter in this file is an int. Code
    /// comparing it with those counters must convert.
    /// </summary>
    public float SecondsToDealsEnd { get; set; }
    public RepeatedField<int> HowManyCardsLeft { get; } = new();
    public RepeatedField<Chest> ShopChests { get; } = new();
    public RepeatedField<Chest> PowerplayChests { get; } = new();
  }
  public sealed partial class MatchRejoin : ReflectedMessage<MatchRejoin> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[54];
    /// <summary>
    /// MatchRejoin bundles the room, opponent, fishery setup, current fish and timing into one
    /// message. TargetFishId here and FisheryInit.TargetFishId are separate fields that nothing
    /// keeps equal.
    /// </summary>
    public RoomInfoResponse RoomInfo { get; set; }
    public RepeatedField<int> SelectedPowerplays { get; } = new();
    public OpponentInfoResponse OpponentInfo { get; set; }
    public int RoomId { get; set; }
    public int TargetFishId { get; set; }
    public int CurrentMiniround { get; set; }
    public bool FishLost { get; set; }
    public int State { get; set; }
    public FisheryInit FisheryInit { get; set; }
    public int SecondsToMiniroundEnd { get; set; }
    /// <summary>
    /// RodCastX and RodCastY are stored as plain doubles rather than as a CastRod message, so
    /// replaying the cast means copying them into a new CastRod.
    /// </summary>
    public double RodCastX { get; set; }
    public double RodCastY { get; set; }
    public Fish Fish { get; set; }
  }
  public sealed partial class BuyDailyDealMessage : ReflectedMessage<BuyDailyDealMessage> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[55];
    public int BoughtGearId { get; set; }
    /// <summary>
    /// BoughtGearId and Price are independent ints. No sign or range is enforced on Price.
    /// </summary>
    public int Price { get; set; }
  }
  public sealed partial class BuySCPackMessage : ReflectedMessage<BuySCPackMessage> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[56];
    public int ScPackId { get; set; }
  }
  public sealed partial class UnlocksUpdate : ReflectedMessage<UnlocksUpdate> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[57];
    public int CurrentFisheryId { get; set; }
    /// <summary>
    /// Each RoomTrophies entry pairs a RoomId with a Trophies count. Duplicate RoomId entries are
    /// not rejected, so readers should decide which entry wins.
    /// </summary>
    public RepeatedField<Types.RoomTrophies> RoomTrophies { get; } = new();
    public bool TutorialFinished { get; set; }
    public static partial class Types {
      public sealed partial class RoomTrophies : ReflectedMessage<RoomTrophies> {
        /// <summary>
        /// Nested classes index their parent's NestedTypes, not the file-level list. Slot 0 here is
        /// RoomTrophies within UnlocksUpdate and is unrelated to InitRequest's slot 0.
        /// </summary>
        public static MessageDescriptor Descriptor => UnlocksUpdate.Descriptor.NestedTypes[0];
        public int RoomId { get; set; }
        public int Trophies { get; set; }
      }
    }
  }
  public sealed partial class LeagueUpdateRequest : ReflectedMessage<LeagueUpdateRequest> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[58]; }
  public sealed partial class LeagueUpdate : ReflectedMessage<LeagueUpdate> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[59];
    public int LeagueId { get; set; }
    /// <summary>
    /// DivisionId is a long while LeagueId is an int. The two cannot share a variable without
    /// widening or narrowing.
    /// </summary>
    public long DivisionId { get; set; }
    public int SecondsToSeasonEnd { get; set; }
    /// <summary>
    /// LeagueUpdate.Ranking and SeasonEnd.Ranking are separate lists of LeaguePosition. Filling one
    /// does not affect the other.
    /// </summary>
    public RepeatedField<Types.LeaguePosition> Ranking { get; } = new();
    public Types.SeasonEnd SeasonEnd { get; set; }
    public int LastSeenPosition { get; set; }
    public static partial class Types {
      public sealed partial class SeasonEnd : ReflectedMessage<SeasonEnd> {
        public static MessageDescriptor Descriptor => LeagueUpdate.Descriptor.NestedTypes[0];
        public Chest Chest { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// Relegation and Promotion are independent bools. Nothing here prevents both being true,
        /// or checks them against LeagueId and NextLeagueId.
        /// </summary>
        public bool Relegation { get; set; }
        public bool Promotion { get; set; }
        public int LeagueId { get; set; }
        public int NextLeagueId { get; set; }
        public RepeatedField<LeaguePosition> Ranking { get; } = new();
      }
      public sealed partial class LeaguePosition : ReflectedMessage<LeaguePosition> {
        /// <summary>
        /// Nested slots follow the schema's nested order: SeasonEnd takes slot 0 and LeaguePosition
        /// slot 1. Swapping them would give each class the other's descriptor.
        /// </summary>
        public static MessageDescriptor Descriptor => LeagueUpdate.Descriptor.NestedTypes[1];
        public PlayerMessage Player { get; set; }
        public int Postion { get; set; }
        public int Score { get; set; }
        public int NextLeagueDelta { get; set; }
      }
    }
  }
  public sealed partial class LeagueResultsSeen : ReflectedMessage<LeagueResultsSeen> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[60]; }
  public sealed partial class PerfTest : ReflectedMessage<PerfTest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[61];
    public string Subject { get; set => field = S(value); } = "";
    /// <summary>
    /// Score is a double with no range enforced. Subject defaults to "" until assigned.
    /// </summary>
    public double Score { get; set; }
  }
  public sealed partial class PowerplayUpdate : ReflectedMessage<PowerplayUpdate> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[62];
    /// <summary>
    /// The outer Charges is a list of PowerplayCharge, and each element also has an int property
    /// named Charges. Code reading update.Charges[i].Charges walks both levels.
    /// </summary>
    public RepeatedField<Types.PowerplayCharge> Charges { get; } = new();
    public static partial class Types {
      public sealed partial class PowerplayCharge : ReflectedMessage<PowerplayCharge> {
        public static MessageDescriptor Descriptor => PowerplayUpdate.Descriptor.NestedTypes[0];
        public int PowerplayId { get; set; }
        public int Charges { get; set; }
        /// <summary>
        /// IsFirstTap is carried per charge entry. PowerplayFirstTap below is a separate message
        /// carrying only a PowerplayId.
        /// </summary>
        public bool IsFirstTap { get; set; }
      }
    }
  }
  public sealed partial class TutorialUpdate : ReflectedMessage<TutorialUpdate> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[63];
    public string ModuleName { get; set => field = S(value); } = "";
    public string StepName { get; set => field = S(value); } = "";
    public int Version { get; set; }
    /// <summary>
    /// ModuleOrder and StepOrder are independent ints. Nothing here checks that they increase or
    /// that IsLastStep matches the highest StepOrder.
    /// </summary>
    public int ModuleOrder { get; set; }
    public int StepOrder { get; set; }
    public bool IsLastStep { get; set; }
  }
  public sealed partial class PowerplayFirstTap : ReflectedMessage<PowerplayFirstTap> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[64];
    public int PowerplayId { get; set; }
  }
  public sealed partial class CollectionResponse : ReflectedMessage<CollectionResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[65];
    /// <summary>
    /// SetsToDisplay holds CollectionSet entries, and each of those holds a list of CollectionFish,
    /// so collection data is two list levels deep.
    /// </summary>
    public RepeatedField<Types.CollectionSet> SetsToDisplay { get; } = new();
    public static partial class Types {
      public sealed partial class CollectionFish : ReflectedMessage<CollectionFish> {
        public static MessageDescriptor Descriptor => CollectionResponse.Descriptor.NestedTypes[0];
        public int CollectionFishId { get; set; }
        public int Counter { get; set; }
        /// <summary>
        /// Counter and IsDiscovered are set independently. Nothing forces IsDiscovered true when
        /// Counter is above zero.
        /// </summary>
        public bool IsDiscovered { get; set; }
      }
      public sealed partial class CollectionSet : ReflectedMessage<CollectionSet> {
        public static MessageDescriptor Descriptor => CollectionResponse.Descriptor.NestedTypes[1];
        public int SetId { get; set; }
        public RepeatedField<CollectionFish> CollectionFishes { get; } = new();
        public bool IsFinished { get; set; }
        /// <summary>
        /// IsFinished and IsLocked are independent bools. Nothing prevents a set from being both
        /// finished and locked.
        /// </summary>
        public bool IsLocked { get; set; }
      }
    }
  }
  public sealed partial class EmojiSent : ReflectedMessage<EmojiSent> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[66];
    /// <summary>
    /// EmojiSent and EmojiReceived share identical fields but are distinct types. Relaying one as
    /// the other requires copying PlayerId, EmojiId and Window.
    /// </summary>
    public long PlayerId { get; set; }
    public int EmojiId { get; set; }
    public int Window { get; set; }
  }
  public sealed partial class EmojiReceived : ReflectedMessage<EmojiReceived> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[67];
    public long PlayerId { get; set; }
    public int EmojiId { get; set; }
    public int Window { get; set; }
  }
  public sealed partial class FinishCollectionSet : ReflectedMessage<FinishCollectionSet> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[68];
    /// <summary>
    /// SetId here is an int with the same name as CollectionSet.SetId. Nothing checks that it
    /// matches any set in a CollectionResponse.
    /// </summary>
    public int SetId { get; set; }
  }
  public sealed partial class CollectionRewardResponse : ReflectedMessage<CollectionRewardResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[69];
    /// <summary>
    /// The reward is a single Chest, which may be null if the sender leaves it unset.
    /// </summary>
    public Chest Chest { get; set; }
  }
  public sealed partial class OneSignalId : ReflectedMessage<OneSignalId> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[70];
    /// <summary>
    /// Id passes through S like the other string properties, and it starts as "" until assigned.
    /// </summary>
    public string Id { get; set => field = S(value); } = "";
  }
  public sealed partial class ApplicationPause : ReflectedMessage<ApplicationPause> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[71];
    /// <summary>
    /// ApplicationPause carries only IsPaused. MatchPaused adds DeltaMillis and PlayerName to the
    /// same flag.
    /// </summary>
    public bool IsPaused { get; set; }
  }
  public sealed partial class OpenCollectionWindow : ReflectedMessage<OpenCollectionWindow> { public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[72]; }
  public sealed partial class PlayerInfoRequest : ReflectedMessage<PlayerInfoRequest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[73];
    public long PlayerId { get; set; }
  }
  public sealed partial class PlayerInfoResponse : ReflectedMessage<PlayerInfoResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[74];
    /// <summary>
    /// Player may be null until assigned. Trophies is a double, as in PlayerProfileResponse.
    /// </summary>
    public PlayerMessage Player { get; set; }
    public double Trophies { get; set; }
  }
  public sealed partial class DrawBow : ReflectedMessage<DrawBow> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[75];
    /// <summary>
    /// The point is three separate doubles rather than a vector type. Callers convert to and from
    /// their own vector type field by field.
    /// </summary>
    public double Pointx { get; set; }
    public double Pointy { get; set; }
    public double Pointz { get; set; }
  }
  public sealed partial class OpponentDrawBow : ReflectedMessage<OpponentDrawBow> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[76];
    public double Pointx { get; set; }
    public double Pointy { get; set; }
    public double Pointz { get; set; }
  }
  public sealed partial class PlayerShootArow : ReflectedMessage<PlayerShootArow> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[77];
    public long PlayerId { get; set; }
    /// <summary>
    /// Strength is a float while the direction components are doubles. No normalization or range is
    /// enforced on either.
    /// </summary>
    public float Strength { get; set; }
    public double Dirx { get; set; }
    public double Diry { get; set; }
    public double Dirz { get; set; }
  }
  public sealed partial class OpponentShootArow : ReflectedMessage<OpponentShootArow> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[78];
    public long PlayerId { get; set; }
    public float Strength { get; set; }
    public double Dirx { get; set; }
    public double Diry { get; set; }
    public double Dirz { get; set; }
  }
  public sealed partial class PlayerScored : ReflectedMessage<PlayerScored> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[79];
    /// <summary>
    /// PlayerScored carries a PlayerId, but OpponentScored below does not. A handler for the
    /// opponent message must know the scorer's identity from context.
    /// </summary>
    public long PlayerId { get; set; }
    public int Score { get; set; }
    public double Pointx { get; set; }
    public double Pointy { get; set; }
    public double Pointz { get; set; }
    public int MobId { get; set; }
  }
  public sealed partial class OpponentScored : ReflectedMessage<OpponentScored> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[80];
    public int Score { get; set; }
    public double Pointx { get; set; }
    public double Pointy { get; set; }
    public double Pointz { get; set; }
    public int MobId { get; set; }
  }
  public sealed partial class ChoosedPlayer : ReflectedMessage<ChoosedPlayer> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[81];
    public long PlayerId { get; set; }
    /// <summary>
    /// Bots and ChoosedBotId are plain ints. Nothing here checks that ChoosedBotId falls within the
    /// Bots count.
    /// </summary>
    public int Bots { get; set; }
    public int ChoosedBotId { get; set; }
  }
  public sealed partial class BotScored : ReflectedMessage<BotScored> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[82];
    /// <summary>
    /// BotScored carries only a Score int, with no player or bot id attached.
    /// </summary>
    public int Score { get; set; }
  }
  public sealed partial class PlayerGUID : ReflectedMessage<PlayerGUID> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[83];
    public long PlayerId { get; set; }
    /// <summary>
    /// Guid is declared as a long, not System.Guid, so it holds 64 bits. Code converting from a
    /// System.Guid must decide how to fit its 128 bits into this field.
    /// </summary>
    public long Guid { get; set; }
  }
  public sealed partial class ServerTimeRequest : ReflectedMessage<ServerTimeRequest> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[84];
    /// <summary>
    /// ClientTicks is a long with no unit enforced. The tick scale is whatever the sender uses.
    /// </summary>
    public long ClientTicks { get; set; }
  }
  public sealed partial class ServerTimeResponse : ReflectedMessage<ServerTimeResponse> {
    public static MessageDescriptor Descriptor => PvpMessagesReflection.Descriptor.MessageTypes[85];
    /// <summary>
    /// ServerTimeResponse carries only ServerTicks and does not echo ClientTicks. A caller pairing
    /// a response with its request must keep the sent ClientTicks value itself.
    /// </summary>
    public long ServerTicks { get; set; }
  }
}
