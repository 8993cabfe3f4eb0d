/*
 * Builds the protobuf reflection metadata for the room-multiplayer message types and exposes it
 * through the static Descriptor property. Embedded base64 text is decoded into a serialized file
 * descriptor. That descriptor is then bound to the CLR enum and message classes of this namespace.
 * The static constructor does all of this once, before any static member is read, so the
 * Descriptor getter never sees an unset field. The pbr alias below shortens the
 * Google.Protobuf.Reflection types (FileDescriptor, GeneratedClrTypeInfo) used throughout the
 * binding table.
 */
using pbr = global::Google.Protobuf.Reflection;

namespace Com.Dorvoro.Roommultiplayer.Messages {
  /// <summary>Holder for reflection information generated from src/main/proto/Messages.proto</summary>
  public static class MessagesReflection {

    #region Descriptor
    /// <summary>File descriptor for src/main/proto/Messages.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field filled by the static constructor. The runtime runs that constructor
      // before this getter's first use, so the value is already built. If the constructor threw,
      // because the base64 is malformed or the table does not match the descriptor, every access
      // here raises TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Holds the one FileDescriptor for this class. In the code shown it is assigned only inside
    /// the static constructor and is only read after that. Callers reach it only through the
    /// Descriptor property.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this static constructor exactly once per application domain, and other
    /// threads wait until it finishes. That makes the one-time setup safe without locks. The order
    /// matters: the bytes must be decoded before FromGeneratedCode can parse them and attach the
    /// CLR types.
    /// </summary>
    static MessagesReflection() {
      // The quoted pieces are joined into one continuous base64 string first and only then
      // decoded. The piece boundaries carry no meaning, so the text must be treated as a single
      // whole. Changing any character alters the serialized descriptor, and FromGeneratedCode
      // would then reject it or describe different messages. The content is kept as opaque data,
      // and nothing in this class reads it field by field.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1zcmMvbWFpbi9wcm90by9NZXNzYWdlcy5wcm90bxIrY29tLnRlbnNxdWFy",
            "ZWdhbWVzLnJvb21tdWx0aXBsYXllci5tZXNzYWdlcyKuAwoMTG9naW5SZXF1",
            "ZXN0EgoKAmlkGAEgASgJEgwKBG5hbWUYAiABKAkSDgoGZ2FtZUlkGAMgASgJ",
            "EhQKDGFwcFZlcnNpb25JZBgEIAEoCRJQCgZkZXZpY2UYBSABKAsyQC5jb20u",
            "dGVuc3F1YXJlZ2FtZXMucm9vbW11bHRpcGxheWVyLm1lc3NhZ2VzLkxvZ2lu",
            "UmVxdWVzdC5EZXZpY2USCgoCb3MYBiABKAkSDgoGb3NUeXBlGAcgASgJGu8B",
            "CgZEZXZpY2USEwoLZGV2aWNlTW9kZWwYASABKAkSGgoSZ3JhcGhpY3NNZW1v",
            "cnlTaXplGAIgASgFEhsKE2dyYXBoaWNzU2hhZGVyTGV2ZWwYAyABKAUSFgoO",
            "cHJvY2Vzc29yQ291bnQYBCABKAUSGgoScHJvY2Vzc29yRnJlcXVlbmN5GAUg",
            "ASgFEhgKEHN5c3RlbU1lbW9yeVNpemUYBiABKAUSEwoLc2NyZWVuV2lkdGgY",
            "ByABKAUSFAoMc2NyZWVuSGVpZ2h0GAggASgFEh4KFmRldmljZVVuaXF1ZUlk",
            "ZW50aWZpZXIYCSABKAkinwEKDVBsYXllck1lc3NhZ2USCgoCaWQYASABKAMS",
            "DAoEbmFtZRgCIAEoCRIMCgRnb2xkGAMgASgFEg4KBmF1dGhJZBgEIAEoCRIW",
            "Cg5mYWNlYm9va1VzZXJJZBgFIAEoCRIQCgh0cm9waGllcxgGIAEoARIUCgxo",
            "YXJkQ3VycmVuY3kYByABKAUSFgoOY2hhbmdlTmFtZUxlZnQYCCABKAUigwEK",
            "DUxvZ2luUmVzcG9uc2USSgoGcGxheWVyGAEgASgLMjouY29tLnRlbnNxdWFy",
            "ZWdhbWVzLnJvb21tdWx0aXBsYXllci5tZXNzYWdlcy5QbGF5ZXJNZXNzYWdl",
            "EhAKCG1vZGVsVXJsGAIgASgJEhQKDHJlZ2lzdHJhdGlvbhgDIAEoCCIdCg9K",
            "b2luUm9vbVJlcXVlc3QSCgoCaWQYASABKAUiZwoRUm9vbVBsYXllck1lc3Nh",
            "Z2USCgoCaWQYASABKAMSDAoEbmFtZRgCIAEoCRIOCgZwb2ludHMYAyABKAES",
            "FgoOZmFjZWJvb2tVc2VySWQYBCABKAkSEAoIdHJvcGhpZXMYBSABKAEibgoQ",
            "Sm9pblJvb21SZXNwb25zZRIOCgZyZXN1bHQYASABKAgSSgoGcGxheWVyGAIg",
            "ASgLMjouY29tLnRlbnNxdWFyZWdhbWVzLnJvb21tdWx0aXBsYXllci5tZXNz",
            "YWdlcy5QbGF5ZXJNZXNzYWdlIhIKEExlYXZlUm9vbVJlcXVlc3QiIwoRTGVh",
            "dmVSb29tUmVzcG9uc2USDgoGcmVzdWx0GAEgASgIIg0KC1BsYXllclJlYWR5",
            "IiEKD1Jvb21JbmZvUmVxdWVzdBIOCgZyb29tSWQYASABKAUiwwEKEFJvb21J",
            "bmZvUmVzcG9uc2USDgoGcm9vbUlkGAEgASgFEhYKDmlzUm91bmRTdGFydGVk",
            "GAIgASgIEhAKCHRpbWVMZWZ0GAMgASgFEgwKBGdvbGQYBCABKAUSTwoHcGxh",
            "eWVycxgFIAMoCzI+LmNvbS50ZW5zcXVhcmVnYW1lcy5yb29tbXVsdGlwbGF5",
            "ZXIubWVzc2FnZXMuUm9vbVBsYXllck1lc3NhZ2USFgoOcm9vbUluc3RhbmNl",
            "SWQYBiABKAMiNwoRU3RhcnRSb3VuZE1lc3NhZ2USDwoHcm91bmRJZBgBIAEo",
            "BRIRCglyb3VuZFRpbWUYAiABKAUitQEKElJvdW5kV2lubmVyTWVzc2FnZRIQ",
            "CghwbGF5ZXJJZBgBIAEoAxIMCgRuYW1lGAIgASgJEg0KBXNjb3JlGAMgASgC",
            "EhAKCHBvc2l0aW9uGAQgASgFEg4KBnJld2FyZBgFIAEoBRIQCghpc1dpbm5l",
            "chgGIAEoCBIQCgh0cm9waGllcxgHIAEoBRITCgtyZXdhcmRJdGVtcxgIIAMo",
            "CRIVCg10cm9waGllc0RlbHRhGAkgASgFIokBCg9FbmRSb3VuZE1lc3NhZ2US",
            "DwoHcm91bmRJZBgBIAEoBRITCgtuZXh0Um91bmRJbhgCIAEoBRJQCgd3aW5u",
            "ZXJzGAMgAygLMj8uY29tLnRlbnNxdWFyZWdhbWVzLnJvb21tdWx0aXBsYXll",
            "ci5tZXNzYWdlcy5Sb3VuZFdpbm5lck1lc3NhZ2UiJAoTU2VydmVyRXJyb3JS",
            "ZXNwb25zZRINCgVlcnJvchgBIAEoCSIWChREZXZSZXNldFNvZnRDdXJyZW5j",
            "eSISChBKb2luUm91bmRSZXF1ZXN0Im8KEUpvaW5Sb3VuZFJlc3BvbnNlEg4K",
            "BnJlc3VsdBgBIAEoCBJKCgZwbGF5ZXIYAiABKAsyOi5jb20udGVuc3F1YXJl",
            "Z2FtZXMucm9vbW11bHRpcGxheWVyLm1lc3NhZ2VzLlBsYXllck1lc3NhZ2Ui",
            "DgoMTW9kZWxSZXF1ZXN0IjcKDU1vZGVsUmVzcG9uc2USDQoFbW9kZWwYASAB",
            "KAkSFwoPbG9jYWxpemF0aW9uWE1MGAIgASgJIg8KDVBsYXllclJlcXVlc3Qi",
            "PwobR3BnTGlua2VkQWNjb3VudEluZm9SZXF1ZXN0EhAKCGF1dGhDb2RlGAEg",
            "ASgJEg4KBmdwZ3NJZBgCIAEoCSJkChlMaW5rZWRBY2NvdW50SW5mb1Jlc3Bv",
            "bnNlEhAKCHNvY2lhbElkGAEgASgJEhEKCXNpZ25hdHVyZRgCIAEoCRIOCgZh",
            "dXRoSWQYAyABKAkSEgoKcGxheWVyTmFtZRgEIAEoCSJJChJBY2NvdW50TGlu",
            "a1JlcXVlc3QSEAoIc29jaWFsSWQYASABKAkSEQoJc2lnbmF0dXJlGAIgASgJ",
            "Eg4KBmF1dGhJZBgDIAEoCSIVChNBY2NvdW50TGlua1Jlc3BvbnNlIjQKGkNv",
            "bm5lY3RXaXRoRmFjZWJvb2tSZXF1ZXN0EhYKDmZhY2Vib29rVXNlcklkGAEg",
            "ASgJIh0KG0Nvbm5lY3RXaXRoRmFjZWJvb2tSZXNwb25zZSIdCglLaWNrZWRP",
            "dXQSEAoIcGxheWVySWQYASABKAMiIQoNT3Bwb25lbnRSZWFkeRIQCghwbGF5",
            "ZXJJZBgBIAEoAyI9CgpEZXZDb21tYW5kEg8KB2NvbW1hbmQYASABKAkSDgoG",
            "cGFyYW0xGAIgASgJEg4KBnBhcmFtMhgDIAEoCSJmCgpQbGF5ZXJSYW5rEkoK",
            "BnBsYXllchgBIAEoCzI6LmNvbS50ZW5zcXVhcmVnYW1lcy5yb29tbXVsdGlw",
            "bGF5ZXIubWVzc2FnZXMuUGxheWVyTWVzc2FnZRIMCgRyYW5rGAIgASgFIhAK",
            "DlJhbmtpbmdSZXF1ZXN0IqoBCg9SYW5raW5nUmVzcG9uc2USSwoKdG9wUGxh",
            "eWVycxgBIAMoCzI3LmNvbS50ZW5zcXVhcmVnYW1lcy5yb29tbXVsdGlwbGF5",
            "ZXIubWVzc2FnZXMuUGxheWVyUmFuaxJKCgluZWlnaGJvcnMYAiADKAsyNy5j",
            "b20udGVuc3F1YXJlZ2FtZXMucm9vbW11bHRpcGxheWVyLm1lc3NhZ2VzLlBs",
            "YXllclJhbmsiOQoQQXNzZXRCdW5kbGVNb2RlbBISCgpCdW5kbGVOYW1lGAEg",
            "ASgJEhEKCUFzc2V0TmFtZRgCIAEoCSIrChVGcmllbmRzUmFua2luZ1JlcXVl",
            "c3QSEgoKZnJpZW5kc0lkcxgBIAMoCSJiChZGcmllbmRzUmFua2luZ1Jlc3Bv",
            "bnNlEkgKB2ZyaWVuZHMYASADKAsyNy5jb20udGVuc3F1YXJlZ2FtZXMucm9v",
            "bW11bHRpcGxheWVyLm1lc3NhZ2VzLlBsYXllclJhbmsicAoSRGV2Q29tbWFu",
            "ZFJlc3BvbnNlEkoKBnBsYXllchgBIAEoCzI6LmNvbS50ZW5zcXVhcmVnYW1l",
            "cy5yb29tbXVsdGlwbGF5ZXIubWVzc2FnZXMuUGxheWVyTWVzc2FnZRIOCgZy",
            "ZXN1bHQYAiABKAkiJAoRQ2hhbmdlTmFtZVJlcXVlc3QSDwoHbmV3TmFtZRgB",
            "IAEoCSJBChJDaGFuZ2VOYW1lUmVzcG9uc2USEwoLaXNOYW1lVmFsaWQYASAB",
            "KAgSFgoOaXNOYW1lRXhpc3RpbmcYAiABKAgiBgoEUGluZyKIAQoSSW5pdFBh",
            "eW1lbnRSZXF1ZXN0Eg4KBml0ZW1JZBgBIAEoCRJBCgVzdG9yZRgCIAEoDjIy",
            "LmNvbS50ZW5zcXVhcmVnYW1lcy5yb29tbXVsdGlwbGF5ZXIubWVzc2FnZXMu",
            "U3RvcmUSEAoIY3VycmVuY3kYAyABKAkSDQoFcHJpY2UYBCABKA0iUwoTSW5p",
            "dFBheW1lbnRSZXNwb25zZRIOCgZyZXN1bHQYASABKAgSDgoGaXRlbUlkGAIg",
            "ASgJEgwKBHR4SWQYAyABKAkSDgoGcmVhc29uGAQgASgJIqMBChRWZXJpZnlS",
            "ZWNlaXB0UmVxdWVzdBIOCgZpdGVtSWQYASABKAkSQQoFc3RvcmUYAiABKA4y",
            "Mi5jb20udGVuc3F1YXJlZ2FtZXMucm9vbW11bHRpcGxheWVyLm1lc3NhZ2Vz",
            "LlN0b3JlEhUKDXRyYW5zYWN0aW9uSWQYAyABKAkSDwoHcmVjZWlwdBgEIAEo",
            "CRIQCghjdXJyZW5jeRgFIAEoCSKlAQoVVmVyaWZ5UmVjZWlwdFJlc3BvbnNl",
            "Eg4KBml0ZW1JZBgBIAEoCRIOCgZyZXN1bHQYAiABKAgSDgoGcmVhc29uGAMg",
            "ASgJElwKEnZlcmlmaWNhdGlvblJlc3VsdBgEIAEoDjJALmNvbS50ZW5zcXVh",
            "cmVnYW1lcy5yb29tbXVsdGlwbGF5ZXIubWVzc2FnZXMuUmVjZWlwdFZlcmlm",
            "aWNhdGlvbiIMCgpEaXNjb25uZWN0IhQKEkRpc2Nvbm5lY3RSZXNwb25zZSI3",
            "Ch1EaXNjb25uZWN0RnJvbUZhY2Vib29rUmVxdWVzdBIWCg5mYWNlYm9va1Vz",
            "ZXJJZBgBIAEoCSIVChNPbk9wcG9uZW50Sm9pblJvdW5kKjwKBVN0b3JlEg8K",
            "C0dPT0dMRV9QTEFZEAASEwoPQVBQTEVfQVBQX1NUT1JFEAESDQoJVU5ERUZJ",
            "TkVEEAIqOQoTUmVjZWlwdFZlcmlmaWNhdGlvbhINCglDT01QTEVURUQQABIT",
            "Cg9BTFJFQURZX0NMQUlNRUQQAUIKQghNZXNzYWdlc2IGcHJvdG8z"));
      // FromGeneratedCode parses the decoded bytes and binds them to CLR types. The empty
      // FileDescriptor array means this descriptor declares no dependency on other descriptor
      // files. The outer GeneratedClrTypeInfo first lists the two enum types, Store and
      // ReceiptVerification, then one entry per message type. Google.Protobuf pairs these entries
      // with the descriptor's declared enums and messages by position, so reordering, adding or
      // removing an entry without matching the descriptor breaks the mapping. Each message entry
      // gives the class, its static Parser, and property names paired with the fields in order.
      // Messages without fields, such as Ping, pass null for the names. The two following slots,
      // for oneof names and nested enums, are null in every entry. Only LoginRequest supplies a
      // nested-type array, holding the entry for its inner Device message, which follows the same
      // positional rule.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Com.Dorvoro.Roommultiplayer.Messages.Store), typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ReceiptVerification), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.LoginRequest), global::Com.Dorvoro.Roommultiplayer.Messages.LoginRequest.Parser, new[]{ "Id", "Name", "GameId", "AppVersionId", "Device", "Os", "OsType" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.LoginRequest.Types.Device), global::Com.Dorvoro.Roommultiplayer.Messages.LoginRequest.Types.Device.Parser, new[]{ "DeviceModel", "GraphicsMemorySize", "GraphicsShaderLevel", "ProcessorCount", "ProcessorFrequency", "SystemMemorySize", "ScreenWidth", "ScreenHeight", "DeviceUniqueIdentifier" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.PlayerMessage), global::Com.Dorvoro.Roommultiplayer.Messages.PlayerMessage.Parser, new[]{ "Id", "Name", "Gold", "AuthId", "FacebookUserId", "Trophies", "HardCurrency", "ChangeNameLeft" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.LoginResponse), global::Com.Dorvoro.Roommultiplayer.Messages.LoginResponse.Parser, new[]{ "Player", "ModelUrl", "Registration" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoomRequest), global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoomRequest.Parser, new[]{ "Id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.RoomPlayerMessage), global::Com.Dorvoro.Roommultiplayer.Messages.RoomPlayerMessage.Parser, new[]{ "Id", "Name", "Points", "FacebookUserId", "Trophies" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoomResponse), global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoomResponse.Parser, new[]{ "Result", "Player" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.LeaveRoomRequest), global::Com.Dorvoro.Roommultiplayer.Messages.LeaveRoomRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.LeaveRoomResponse), global::Com.Dorvoro.Roommultiplayer.Messages.LeaveRoomResponse.Parser, new[]{ "Result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.PlayerReady), global::Com.Dorvoro.Roommultiplayer.Messages.PlayerReady.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.RoomInfoRequest), global::Com.Dorvoro.Roommultiplayer.Messages.RoomInfoRequest.Parser, new[]{ "RoomId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.RoomInfoResponse), global::Com.Dorvoro.Roommultiplayer.Messages.RoomInfoResponse.Parser, new[]{ "RoomId", "IsRoundStarted", "TimeLeft", "Gold", "Players", "RoomInstanceId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.StartRoundMessage), global::Com.Dorvoro.Roommultiplayer.Messages.StartRoundMessage.Parser, new[]{ "RoundId", "RoundTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.RoundWinnerMessage), global::Com.Dorvoro.Roommultiplayer.Messages.RoundWinnerMessage.Parser, new[]{ "PlayerId", "Name", "Score", "Position", "Reward", "IsWinner", "Trophies", "RewardItems", "TrophiesDelta" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.EndRoundMessage), global::Com.Dorvoro.Roommultiplayer.Messages.EndRoundMessage.Parser, new[]{ "RoundId", "NextRoundIn", "Winners" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ServerErrorResponse), global::Com.Dorvoro.Roommultiplayer.Messages.ServerErrorResponse.Parser, new[]{ "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.DevResetSoftCurrency), global::Com.Dorvoro.Roommultiplayer.Messages.DevResetSoftCurrency.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoundRequest), global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoundRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoundResponse), global::Com.Dorvoro.Roommultiplayer.Messages.JoinRoundResponse.Parser, new[]{ "Result", "Player" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ModelRequest), global::Com.Dorvoro.Roommultiplayer.Messages.ModelRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ModelResponse), global::Com.Dorvoro.Roommultiplayer.Messages.ModelResponse.Parser, new[]{ "Model", "LocalizationXML" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.PlayerRequest), global::Com.Dorvoro.Roommultiplayer.Messages.PlayerRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.GpgLinkedAccountInfoRequest), global::Com.Dorvoro.Roommultiplayer.Messages.GpgLinkedAccountInfoRequest.Parser, new[]{ "AuthCode", "GpgsId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.LinkedAccountInfoResponse), global::Com.Dorvoro.Roommultiplayer.Messages.LinkedAccountInfoResponse.Parser, new[]{ "SocialId", "Signature", "AuthId", "PlayerName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.AccountLinkRequest), global::Com.Dorvoro.Roommultiplayer.Messages.AccountLinkRequest.Parser, new[]{ "SocialId", "Signature", "AuthId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.AccountLinkResponse), global::Com.Dorvoro.Roommultiplayer.Messages.AccountLinkResponse.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ConnectWithFacebookRequest), global::Com.Dorvoro.Roommultiplayer.Messages.ConnectWithFacebookRequest.Parser, new[]{ "FacebookUserId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ConnectWithFacebookResponse), global::Com.Dorvoro.Roommultiplayer.Messages.ConnectWithFacebookResponse.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.KickedOut), global::Com.Dorvoro.Roommultiplayer.Messages.KickedOut.Parser, new[]{ "PlayerId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.OpponentReady), global::Com.Dorvoro.Roommultiplayer.Messages.OpponentReady.Parser, new[]{ "PlayerId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.DevCommand), global::Com.Dorvoro.Roommultiplayer.Messages.DevCommand.Parser, new[]{ "Command", "Param1", "Param2" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.PlayerRank), global::Com.Dorvoro.Roommultiplayer.Messages.PlayerRank.Parser, new[]{ "Player", "Rank" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.RankingRequest), global::Com.Dorvoro.Roommultiplayer.Messages.RankingRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.RankingResponse), global::Com.Dorvoro.Roommultiplayer.Messages.RankingResponse.Parser, new[]{ "TopPlayers", "Neighbors" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.AssetBundleModel), global::Com.Dorvoro.Roommultiplayer.Messages.AssetBundleModel.Parser, new[]{ "BundleName", "AssetName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.FriendsRankingRequest), global::Com.Dorvoro.Roommultiplayer.Messages.FriendsRankingRequest.Parser, new[]{ "FriendsIds" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.FriendsRankingResponse), global::Com.Dorvoro.Roommultiplayer.Messages.FriendsRankingResponse.Parser, new[]{ "Friends" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.DevCommandResponse), global::Com.Dorvoro.Roommultiplayer.Messages.DevCommandResponse.Parser, new[]{ "Player", "Result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ChangeNameRequest), global::Com.Dorvoro.Roommultiplayer.Messages.ChangeNameRequest.Parser, new[]{ "NewName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.ChangeNameResponse), global::Com.Dorvoro.Roommultiplayer.Messages.ChangeNameResponse.Parser, new[]{ "IsNameValid", "IsNameExisting" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.Ping), global::Com.Dorvoro.Roommultiplayer.Messages.Ping.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.InitPaymentRequest), global::Com.Dorvoro.Roommultiplayer.Messages.InitPaymentRequest.Parser, new[]{ "ItemId", "Store", "Currency", "Price" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.InitPaymentResponse), global::Com.Dorvoro.Roommultiplayer.Messages.InitPaymentResponse.Parser, new[]{ "Result", "ItemId", "TxId", "Reason" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.VerifyReceiptRequest), global::Com.Dorvoro.Roommultiplayer.Messages.VerifyReceiptRequest.Parser, new[]{ "ItemId", "Store", "TransactionId", "Receipt", "Currency" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.VerifyReceiptResponse), global::Com.Dorvoro.Roommultiplayer.Messages.VerifyReceiptResponse.Parser, new[]{ "ItemId", "Result", "Reason", "VerificationResult" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.Disconnect), global::Com.Dorvoro.Roommultiplayer.Messages.Disconnect.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.DisconnectResponse), global::Com.Dorvoro.Roommultiplayer.Messages.DisconnectResponse.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.DisconnectFromFacebookRequest), global::Com.Dorvoro.Roommultiplayer.Messages.DisconnectFromFacebookRequest.Parser, new[]{ "FacebookUserId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Dorvoro.Roommultiplayer.Messages.OnOpponentJoinRound), global::Com.Dorvoro.Roommultiplayer.Messages.OnOpponentJoinRound.Parser, null, null, null, null)
          }));
    }
    #endregion

  }
}
