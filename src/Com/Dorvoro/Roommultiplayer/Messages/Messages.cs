/*
 * Declares the message classes and enums of the room multiplayer protocol as thin shells over
 * ReflectedMessage, which handles all the wire work. Each class names its descriptor by index into
 * the generated file descriptor's message list (Device uses LoginRequest's nested list), and each
 * property name must match the PropertyName of a field in that descriptor. String properties start
 * as "" and reject null through S, nested-message properties start null, and repeated properties
 * are created once and expose only a getter. Property types must agree with the descriptor field
 * types, because Field.Create binds typed delegates to them.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Com.Dorvoro.Roommultiplayer.Messages {
  /// <summary>
  /// Proto3 enums default to their 0 value, so a Store that was never set reads as the first entry
  /// here; OriginalName gives the names the descriptor and JSON output use.
  /// </summary>
  public enum Store { [OriginalName("GOOGLE_PLAY")] GooglePlay = 0, [OriginalName("APPLE_APP_STORE")] AppleAppStore = 1, [OriginalName("UNDEFINED")] Undefined = 2 }
  /// <summary>
  /// An unset VerificationResult is 0, which One treats as absent: it is not written, and the
  /// receiver reads Completed.
  /// </summary>
  public enum ReceiptVerification { [OriginalName("COMPLETED")] Completed = 0, [OriginalName("ALREADY_CLAIMED")] AlreadyClaimed = 1 }
  public sealed partial class LoginRequest : ReflectedMessage<LoginRequest> {
    /// <summary>
    /// The index must match this message's position in the descriptor file; a wrong index binds the
    /// class to another message's fields and Field.Create looks for properties that are not here.
    /// </summary>
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[0];
    /// <summary>
    /// The initializer sets the backing field directly, while later assignments go through S and
    /// throw on null.
    /// </summary>
    public string Id { get; set => field = S(value); } = "";
    public string Name { get; set => field = S(value); } = "";
    public string GameId { get; set => field = S(value); } = "";
    public string AppVersionId { get; set => field = S(value); } = "";
    /// <summary>
    /// Stays null until set; when a Device field is parsed, Msg creates an empty Device and merges
    /// the data into it.
    /// </summary>
    public Types.Device Device { get; set; }
    public string Os { get; set => field = S(value); } = "";
    public string OsType { get; set => field = S(value); } = "";
    public static partial class Types {
      public sealed partial class Device : ReflectedMessage<Device> {
        /// <summary>
        /// Device is nested, so its descriptor comes from LoginRequest's nested types rather than
        /// the file's top-level list.
        /// </summary>
        public static MessageDescriptor Descriptor => LoginRequest.Descriptor.NestedTypes[0];
        public string DeviceModel { get; set => field = S(value); } = "";
        /// <summary>
        /// Like every numeric field here, a 0 value is left out of the output and reads back as 0.
        /// </summary>
        public int GraphicsMemorySize { get; set; }
        public int GraphicsShaderLevel { get; set; }
        public int ProcessorCount { get; set; }
        public int ProcessorFrequency { get; set; }
        public int SystemMemorySize { get; set; }
        public int ScreenWidth { get; set; }
        public int ScreenHeight { get; set; }
        /// <summary>
        /// Empty identifiers are not sent at all, because "" is the absent value for strings.
        /// </summary>
        public string DeviceUniqueIdentifier { get; set => field = S(value); } = "";
      }
    }
  }
  public sealed partial class PlayerMessage : ReflectedMessage<PlayerMessage> {
    /// <summary>
    /// PlayerMessage is reused as a nested field by several responses below.
    /// </summary>
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[1];
    public long Id { get; set; }
    public string Name { get; set => field = S(value); } = "";
    public int Gold { get; set; }
    public string AuthId { get; set => field = S(value); } = "";
    public string FacebookUserId { get; set => field = S(value); } = "";
    /// <summary>
    /// Trophies is a double here and in RoomPlayerMessage but an int in RoundWinnerMessage; each
    /// must match its own descriptor field.
    /// </summary>
    public double Trophies { get; set; }
    public int HardCurrency { get; set; }
    public int ChangeNameLeft { get; set; }
  }
  public sealed partial class LoginResponse : ReflectedMessage<LoginResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[2];
    /// <summary>
    /// Null when the response carries no player; parsing creates it when the field is present.
    /// </summary>
    public PlayerMessage Player { get; set; }
    public string ModelUrl { get; set => field = S(value); } = "";
    public bool Registration { get; set; }
  }
  public sealed partial class JoinRoomRequest : ReflectedMessage<JoinRoomRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[3];
    /// <summary>
    /// A room id of 0 is the default and is omitted on the wire, so the receiver sees it as unset.
    /// </summary>
    public int Id { get; set; }
  }
  public sealed partial class RoomPlayerMessage : ReflectedMessage<RoomPlayerMessage> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[4];
    public long Id { get; set; }
    public string Name { get; set => field = S(value); } = "";
    public double Points { get; set; }
    public string FacebookUserId { get; set => field = S(value); } = "";
    public double Trophies { get; set; }
  }
  public sealed partial class JoinRoomResponse : ReflectedMessage<JoinRoomResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[5];
    public bool Result { get; set; }
    public PlayerMessage Player { get; set; }
  }
  public sealed partial class LeaveRoomRequest : ReflectedMessage<LeaveRoomRequest> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[6]; }
  public sealed partial class LeaveRoomResponse : ReflectedMessage<LeaveRoomResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[7];
    public bool Result { get; set; }
  }
  public sealed partial class PlayerReady : ReflectedMessage<PlayerReady> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[8]; }
  public sealed partial class RoomInfoRequest : ReflectedMessage<RoomInfoRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[9];
    public int RoomId { get; set; }
  }
  public sealed partial class RoomInfoResponse : ReflectedMessage<RoomInfoResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[10];
    public int RoomId { get; set; }
    public bool IsRoundStarted { get; set; }
    public int TimeLeft { get; set; }
    public int Gold { get; set; }
    /// <summary>
    /// Parsing appends to this list and MergeFrom appends the other message's players, so merging
    /// two responses concatenates their player lists.
    /// </summary>
    public RepeatedField<RoomPlayerMessage> Players { get; } = new();
    public long RoomInstanceId { get; set; }
  }
  public sealed partial class StartRoundMessage : ReflectedMessage<StartRoundMessage> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[11];
    public int RoundId { get; set; }
    public int RoundTime { get; set; }
  }
  public sealed partial class RoundWinnerMessage : ReflectedMessage<RoundWinnerMessage> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[12];
    public long PlayerId { get; set; }
    public string Name { get; set => field = S(value); } = "";
    /// <summary>
    /// A float score is written as a fixed 32-bit value, so it always takes four bytes plus the tag
    /// when non-zero.
    /// </summary>
    public float Score { get; set; }
    public int Position { get; set; }
    public int Reward { get; set; }
    public bool IsWinner { get; set; }
    public int Trophies { get; set; }
    /// <summary>
    /// Strings are length-delimited, so this repeated field is never packed; each item carries its
    /// own tag.
    /// </summary>
    public RepeatedField<string> RewardItems { get; } = new();
    public int TrophiesDelta { get; set; }
  }
  public sealed partial class EndRoundMessage : ReflectedMessage<EndRoundMessage> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[13];
    public int RoundId { get; set; }
    public int NextRoundIn { get; set; }
    /// <summary>
    /// Each winner is a nested RoundWinnerMessage that parses through that class's own Parser.
    /// </summary>
    public RepeatedField<RoundWinnerMessage> Winners { get; } = new();
  }
  public sealed partial class ServerErrorResponse : ReflectedMessage<ServerErrorResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[14];
    /// <summary>
    /// An empty error string is not transmitted and arrives as "".
    /// </summary>
    public string Error { get; set => field = S(value); } = "";
  }
  public sealed partial class DevResetSoftCurrency : ReflectedMessage<DevResetSoftCurrency> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[15]; }
  public sealed partial class JoinRoundRequest : ReflectedMessage<JoinRoundRequest> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[16]; }
  public sealed partial class JoinRoundResponse : ReflectedMessage<JoinRoundResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[17];
    public bool Result { get; set; }
    public PlayerMessage Player { get; set; }
  }
  public sealed partial class ModelRequest : ReflectedMessage<ModelRequest> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[18]; }
  public sealed partial class ModelResponse : ReflectedMessage<ModelResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[19];
    public string Model { get; set => field = S(value); } = "";
    /// <summary>
    /// Both strings start as "" and stay so when the server leaves them out.
    /// </summary>
    public string LocalizationXML { get; set => field = S(value); } = "";
  }
  public sealed partial class PlayerRequest : ReflectedMessage<PlayerRequest> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[20]; }
  public sealed partial class GpgLinkedAccountInfoRequest : ReflectedMessage<GpgLinkedAccountInfoRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[21];
    /// <summary>
    /// Both strings reject null; code that may hold null must pass "" instead.
    /// </summary>
    public string AuthCode { get; set => field = S(value); } = "";
    public string GpgsId { get; set => field = S(value); } = "";
  }
  public sealed partial class LinkedAccountInfoResponse : ReflectedMessage<LinkedAccountInfoResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[22];
    public string SocialId { get; set => field = S(value); } = "";
    public string Signature { get; set => field = S(value); } = "";
    public string AuthId { get; set => field = S(value); } = "";
    /// <summary>
    /// Four independent strings; an omitted one reads as "".
    /// </summary>
    public string PlayerName { get; set => field = S(value); } = "";
  }
  public sealed partial class AccountLinkRequest : ReflectedMessage<AccountLinkRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[23];
    public string SocialId { get; set => field = S(value); } = "";
    public string Signature { get; set => field = S(value); } = "";
    /// <summary>
    /// Null cannot be assigned to any of these; S throws before the value is stored.
    /// </summary>
    public string AuthId { get; set => field = S(value); } = "";
  }
  public sealed partial class AccountLinkResponse : ReflectedMessage<AccountLinkResponse> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[24]; }
  public sealed partial class ConnectWithFacebookRequest : ReflectedMessage<ConnectWithFacebookRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[25];
    /// <summary>
    /// Empty ids are omitted on the wire because "" is the absent value.
    /// </summary>
    public string FacebookUserId { get; set => field = S(value); } = "";
  }
  public sealed partial class ConnectWithFacebookResponse : ReflectedMessage<ConnectWithFacebookResponse> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[26]; }
  public sealed partial class KickedOut : ReflectedMessage<KickedOut> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[27];
    /// <summary>
    /// A player id of 0 is indistinguishable from an unset id on the wire.
    /// </summary>
    public long PlayerId { get; set; }
  }
  public sealed partial class OpponentReady : ReflectedMessage<OpponentReady> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[28];
    public long PlayerId { get; set; }
  }
  public sealed partial class DevCommand : ReflectedMessage<DevCommand> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[29];
    /// <summary>
    /// The command and both parameters are all optional strings defaulting to "".
    /// </summary>
    public string Command { get; set => field = S(value); } = "";
    public string Param1 { get; set => field = S(value); } = "";
    public string Param2 { get; set => field = S(value); } = "";
  }
  public sealed partial class PlayerRank : ReflectedMessage<PlayerRank> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[30];
    public PlayerMessage Player { get; set; }
    /// <summary>
    /// A rank of 0 is not written and reads back as 0.
    /// </summary>
    public int Rank { get; set; }
  }
  public sealed partial class RankingRequest : ReflectedMessage<RankingRequest> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[31]; }
  public sealed partial class RankingResponse : ReflectedMessage<RankingResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[32];
    /// <summary>
    /// TopPlayers and Neighbors are separate lists, each filled from its own field number.
    /// </summary>
    public RepeatedField<PlayerRank> TopPlayers { get; } = new();
    public RepeatedField<PlayerRank> Neighbors { get; } = new();
  }
  public sealed partial class AssetBundleModel : ReflectedMessage<AssetBundleModel> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[33];
    public string BundleName { get; set => field = S(value); } = "";
    public string AssetName { get; set => field = S(value); } = "";
  }
  public sealed partial class FriendsRankingRequest : ReflectedMessage<FriendsRankingRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[34];
    /// <summary>
    /// A repeated string field; an empty list writes nothing.
    /// </summary>
    public RepeatedField<string> FriendsIds { get; } = new();
  }
  public sealed partial class FriendsRankingResponse : ReflectedMessage<FriendsRankingResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[35];
    public RepeatedField<PlayerRank> Friends { get; } = new();
  }
  public sealed partial class DevCommandResponse : ReflectedMessage<DevCommandResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[36];
    public PlayerMessage Player { get; set; }
    public string Result { get; set => field = S(value); } = "";
  }
  public sealed partial class ChangeNameRequest : ReflectedMessage<ChangeNameRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[37];
    /// <summary>
    /// ChangeNamePopup assigns the input text here, so a null text would throw in S rather than
    /// send an empty name.
    /// </summary>
    public string NewName { get; set => field = S(value); } = "";
  }
  public sealed partial class ChangeNameResponse : ReflectedMessage<ChangeNameResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[38];
    /// <summary>
    /// Both flags default to false and a false flag is not sent; ChangeNamePopup refuses a name
    /// when IsNameValid is false or IsNameExisting is true, so a response carrying neither field
    /// counts as refused.
    /// </summary>
    public bool IsNameValid { get; set; }
    public bool IsNameExisting { get; set; }
  }
  public sealed partial class Ping : ReflectedMessage<Ping> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[39]; }
  public sealed partial class InitPaymentRequest : ReflectedMessage<InitPaymentRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[40];
    public string ItemId { get; set => field = S(value); } = "";
    /// <summary>
    /// Left unset, Store is the 0 value and is omitted from the output.
    /// </summary>
    public Store Store { get; set; }
    public string Currency { get; set => field = S(value); } = "";
    /// <summary>
    /// Price is unsigned, so it cannot carry a negative amount.
    /// </summary>
    public uint Price { get; set; }
  }
  public sealed partial class InitPaymentResponse : ReflectedMessage<InitPaymentResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[41];
    public bool Result { get; set; }
    public string ItemId { get; set => field = S(value); } = "";
    /// <summary>
    /// TxId is "" when the server leaves it out, for example alongside a false Result.
    /// </summary>
    public string TxId { get; set => field = S(value); } = "";
    public string Reason { get; set => field = S(value); } = "";
  }
  public sealed partial class VerifyReceiptRequest : ReflectedMessage<VerifyReceiptRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[42];
    public string ItemId { get; set => field = S(value); } = "";
    public Store Store { get; set; }
    public string TransactionId { get; set => field = S(value); } = "";
    public string Receipt { get; set => field = S(value); } = "";
    public string Currency { get; set => field = S(value); } = "";
  }
  public sealed partial class VerifyReceiptResponse : ReflectedMessage<VerifyReceiptResponse> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[43];
    public string ItemId { get; set => field = S(value); } = "";
    public bool Result { get; set; }
    public string Reason { get; set => field = S(value); } = "";
    /// <summary>
    /// VerificationResult reads as 0 (Completed) when absent, see ReceiptVerification.
    /// </summary>
    public ReceiptVerification VerificationResult { get; set; }
  }
  public sealed partial class Disconnect : ReflectedMessage<Disconnect> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[44]; }
  public sealed partial class DisconnectResponse : ReflectedMessage<DisconnectResponse> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[45]; }
  public sealed partial class DisconnectFromFacebookRequest : ReflectedMessage<DisconnectFromFacebookRequest> {
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[46];
    /// <summary>
    /// An empty id is the default and is not sent.
    /// </summary>
    public string FacebookUserId { get; set => field = S(value); } = "";
  }
  public sealed partial class OnOpponentJoinRound : ReflectedMessage<OnOpponentJoinRound> { public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[47]; }
}
