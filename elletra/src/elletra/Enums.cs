/*
 * Declares the enumerations that protobuf-net serializes as message fields, mostly result codes
 * for requests plus the status and type values that go with them. Each member's ProtoEnum Value is
 * the number written on the wire, and its Name is the identifier used in the matching protobuf
 * schema, so the C# name, the schema name and the number must stay in step with whatever peer
 * reads these messages. Renumbering or reusing a value changes how already-encoded data and other
 * endpoints read it. Every enum starts at 0, which is also the C# default for a field of that
 * type.
 */
namespace elletra
{
  /// <summary>
  /// Because SUCCESS is 0, an ACCESS_RESULT_TYPE field that is never assigned reads as success, not
  /// as failure.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ACCESS_RESULT_TYPE")]
  public enum ACCESS_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"ACCESS_RESULT_TYPE_SUCCESS", Value = 0)]
    ACCESS_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"ACCESS_RESULT_TYPE_FAIL", Value = 1)]
    ACCESS_RESULT_TYPE_FAIL = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"ACCESS_RESULT_TYPE_TOO_BUSY", Value = 2)]
    ACCESS_RESULT_TYPE_TOO_BUSY = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL", Value = 3)]
    ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL = 3,
    /// <summary>
    /// Authentication outcomes get their own codes, 4 and 5, separate from the general SUCCESS and
    /// FAIL at 0 and 1, so a caller checking only for 0 will not treat an authentication success as
    /// a plain success.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS", Value = 4)]
    ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL", Value = 5)]
    ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"ACCESS_RESULT_TYPE_TRY_AGAIN", Value = 6)]
    ACCESS_RESULT_TYPE_TRY_AGAIN = 6
  }

  /// <summary>
  /// Selects the kind of access requested; the first four match kinds line up by number with the
  /// FRIEND, INDIVIDUAL and GUILD pairs in CHAT_TYPE only by name, not by value, so the two enums
  /// cannot be cast into each other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ACCESS_TYPE")]
  public enum ACCESS_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"FRIENDLY_MATCH", Value = 0)]
    FRIENDLY_MATCH = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"INDIVIDUALLY_MATCH", Value = 1)]
    INDIVIDUALLY_MATCH = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_MATCH", Value = 2)]
    GUILD_MATCH = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_TOURNAMENT_MATCH", Value = 3)]
    GUILD_TOURNAMENT_MATCH = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"ONLY_FOR_CHAT", Value = 4)]
    ONLY_FOR_CHAT = 4
  }

  /// <summary>
  /// NONE at 0 is the state before any invitation. INVITED can move to JOINED or DENIED, but
  /// nothing here enforces that order.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CHANNEL_USER_INVITE_STATUS")]
  public enum CHANNEL_USER_INVITE_STATUS
  {
    [global::ProtoBuf.ProtoEnum(Name = @"CHANNEL_USER_INVITE_STATUS_NONE", Value = 0)]
    CHANNEL_USER_INVITE_STATUS_NONE = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANNEL_USER_INVITE_STATUS_INVITED", Value = 1)]
    CHANNEL_USER_INVITE_STATUS_INVITED = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANNEL_USER_INVITE_STATUS_JOINED", Value = 2)]
    CHANNEL_USER_INVITE_STATUS_JOINED = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANNEL_USER_INVITE_STATUS_DENIED", Value = 3)]
    CHANNEL_USER_INVITE_STATUS_DENIED = 3
  }

  /// <summary>
  /// Has the same three values and numbering as ROOM_USER_STATUS, but they are separate types, so
  /// converting between them needs an explicit cast on the number.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CHANNEL_USER_STATUS")]
  public enum CHANNEL_USER_STATUS
  {
    [global::ProtoBuf.ProtoEnum(Name = @"CHANNEL_USER_STATUS_NONE", Value = 0)]
    CHANNEL_USER_STATUS_NONE = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANNEL_USER_STATUS_JOINED", Value = 1)]
    CHANNEL_USER_STATUS_JOINED = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANNEL_USER_STATUS_OUT", Value = 2)]
    CHANNEL_USER_STATUS_OUT = 2
  }

  /// <summary>
  /// In CHAT_RESULT_TYPE, BUSY is 1, while the other result enums here use 1 for FAIL; code that
  /// shares handling across result types cannot rely on a common number per meaning.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CHAT_RESULT_TYPE")]
  public enum CHAT_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_RESULT_TYPE_SUCCESS", Value = 0)]
    CHAT_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_RESULT_TYPE_BUSY", Value = 1)]
    CHAT_RESULT_TYPE_BUSY = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_RESULT_TYPE_FAIL", Value = 2)]
    CHAT_RESULT_TYPE_FAIL = 2,
    /// <summary>
    /// CHANNEL_HAS_FULL has the same value, 2, as FAIL, so a received 2 cannot be told apart from
    /// FAIL, and a comparison against either name matches both.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_RESULT_TYPE_CHANNEL_HAS_FULL", Value = 2)]
    CHAT_RESULT_TYPE_CHANNEL_HAS_FULL = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"CHAT_RESULT_TYPE_WORMHOLE_ALREADY_EXISTED", Value = 3)]
    CHAT_RESULT_TYPE_WORMHOLE_ALREADY_EXISTED = 3
  }

  /// <summary>
  /// Channel and room variants alternate in pairs: even values 0, 2 and 4 are channels, odd values
  /// 1, 3 and 5 are rooms. ENTIRE_CHAT and SYSTEM_MSG follow at 6 and 7.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CHAT_TYPE")]
  public enum CHAT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"FRIEND_CHANNEL", Value = 0)]
    FRIEND_CHANNEL = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"FRIEND_ROOM", Value = 1)]
    FRIEND_ROOM = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"INDIVIDUAL_CHANNEL", Value = 2)]
    INDIVIDUAL_CHANNEL = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"INDIVIDUAL_ROOM", Value = 3)]
    INDIVIDUAL_ROOM = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_CHANNEL", Value = 4)]
    GUILD_CHANNEL = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_ROOM", Value = 5)]
    GUILD_ROOM = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"ENTIRE_CHAT", Value = 6)]
    ENTIRE_CHAT = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"SYSTEM_MSG", Value = 7)]
    SYSTEM_MSG = 7
  }

  /// <summary>
  /// Carries only success or a wrong-request code, with no separate failure value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"EXIT_RESULT_TYPE")]
  public enum EXIT_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"EXIT_RESULT_TYPE_SUCCESS", Value = 0)]
    EXIT_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"EXIT_RESULT_TYPE_WRONG_REQ", Value = 1)]
    EXIT_RESULT_TYPE_WRONG_REQ = 1
  }

  /// <summary>
  /// With a single member, every value this field can carry by name is SUCCESS (0). Any other
  /// number decoded into it is an unnamed value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"FM_INVITE_DENIED_RESULT_TYPE")]
  public enum FM_INVITE_DENIED_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"FM_INVITE_DENIED_RESULT_TYPE_SUCCESS", Value = 0)]
    FM_INVITE_DENIED_RESULT_TYPE_SUCCESS = 0
  }

  /// <summary>
  /// Values 0 to 11 match GM_RESULT_TYPE name-for-name and number-for-number, apart from the
  /// prefix, so the same numeric code means the same outcome in both.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"FM_RESULT_TYPE")]
  public enum FM_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_SUCCESS", Value = 0)]
    FM_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_FAIL", Value = 1)]
    FM_RESULT_TYPE_FAIL = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_WRONG_REQ", Value = 2)]
    FM_RESULT_TYPE_WRONG_REQ = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_CHANNEL_HAS_FULL", Value = 3)]
    FM_RESULT_TYPE_CHANNEL_HAS_FULL = 3,
    /// <summary>
    /// Returned when a request needs the sender to be master, the same rule GM_RESULT_TYPE
    /// expresses with its value 4.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_YOU_ARE_NOT_MASTER", Value = 4)]
    FM_RESULT_TYPE_YOU_ARE_NOT_MASTER = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_ALEADY_INVITED", Value = 5)]
    FM_RESULT_TYPE_ALEADY_INVITED = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_HAS_ALEADY_INVITE", Value = 6)]
    FM_RESULT_TYPE_HAS_ALEADY_INVITE = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_SLOT_IS_FULL", Value = 7)]
    FM_RESULT_TYPE_SLOT_IS_FULL = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_ALEADY_QUIT", Value = 8)]
    FM_RESULT_TYPE_ALEADY_QUIT = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_NOT_EMPTY_SLOT", Value = 9)]
    FM_RESULT_TYPE_NOT_EMPTY_SLOT = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_HAS_BEGUN", Value = 10)]
    FM_RESULT_TYPE_HAS_BEGUN = 10,
    [global::ProtoBuf.ProtoEnum(Name = @"FM_RESULT_TYPE_SOMEONE_STILL_NOT_READY", Value = 11)]
    FM_RESULT_TYPE_SOMEONE_STILL_NOT_READY = 11
  }

  /// <summary>
  /// The member and schema names use the GM_MATCH_STATUS prefix even though the type is
  /// GM_MATCH_RESULT. Lookups by name must use these spellings, not ones built from the type name.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GM_MATCH_RESULT")]
  public enum GM_MATCH_RESULT
  {
    [global::ProtoBuf.ProtoEnum(Name = @"GM_MATCH_STATUS_WIN", Value = 0)]
    GM_MATCH_STATUS_WIN = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_MATCH_STATUS_LOSE", Value = 1)]
    GM_MATCH_STATUS_LOSE = 1
  }

  /// <summary>
  /// CANCELED is 0, so a match status never set reads as canceled, not as pending.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GM_MATCH_STATUS")]
  public enum GM_MATCH_STATUS
  {
    [global::ProtoBuf.ProtoEnum(Name = @"GM_MATCH_STATUS_CANCELED", Value = 0)]
    GM_MATCH_STATUS_CANCELED = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_MATCH_STATUS_PENDING", Value = 1)]
    GM_MATCH_STATUS_PENDING = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_MATCH_STATUS_END", Value = 2)]
    GM_MATCH_STATUS_END = 2
  }

  /// <summary>
  /// GM_RESULT_TYPE extends the FM_RESULT_TYPE set by one code at the end.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GM_RESULT_TYPE")]
  public enum GM_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_SUCCESS", Value = 0)]
    GM_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_FAIL", Value = 1)]
    GM_RESULT_TYPE_FAIL = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_WRONG_REQ", Value = 2)]
    GM_RESULT_TYPE_WRONG_REQ = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_CHANNEL_HAS_FULL", Value = 3)]
    GM_RESULT_TYPE_CHANNEL_HAS_FULL = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_YOU_ARE_NOT_MASTER", Value = 4)]
    GM_RESULT_TYPE_YOU_ARE_NOT_MASTER = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_ALEADY_INVITED", Value = 5)]
    GM_RESULT_TYPE_ALEADY_INVITED = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_HAS_ALEADY_INVITE", Value = 6)]
    GM_RESULT_TYPE_HAS_ALEADY_INVITE = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_SLOT_IS_FULL", Value = 7)]
    GM_RESULT_TYPE_SLOT_IS_FULL = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_ALEADY_QUIT", Value = 8)]
    GM_RESULT_TYPE_ALEADY_QUIT = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_NOT_EMPTY_SLOT", Value = 9)]
    GM_RESULT_TYPE_NOT_EMPTY_SLOT = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_HAS_BEGUN", Value = 10)]
    GM_RESULT_TYPE_HAS_BEGUN = 10,
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY", Value = 11)]
    GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY = 11,
    /// <summary>
    /// ALREADY_END has no counterpart in FM_RESULT_TYPE, so mapping a GM result onto an FM result
    /// has no target for 12.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"GM_RESULT_TYPE_ALREADY_END", Value = 12)]
    GM_RESULT_TYPE_ALREADY_END = 12
  }

  /// <summary>
  /// The numbering jumps from 3 to 10. Values 4 to 9 carry no name, and a decoded number in that
  /// range stays an unnamed integer in the enum.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GTM_RESULT_TYPE")]
  public enum GTM_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"GTM_RESULT_TYPE_SUCCESS", Value = 0)]
    GTM_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"GTM_RESULT_TYPE_FAIL", Value = 1)]
    GTM_RESULT_TYPE_FAIL = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"GTM_RESULT_TYPE_WRONG_REQ", Value = 2)]
    GTM_RESULT_TYPE_WRONG_REQ = 2,
    /// <summary>
    /// Value 3 here means not a guild member, while the same number in FM_RESULT_TYPE and
    /// GM_RESULT_TYPE means CHANNEL_HAS_FULL, so codes cannot be compared across these types by
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER", Value = 3)]
    GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER = 3,
    /// <summary>
    /// HAS_BEGUN keeps the number 10 used by FM_RESULT_TYPE_HAS_BEGUN and GM_RESULT_TYPE_HAS_BEGUN,
    /// so this one code lines up numerically across all three result types.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"GTM_RESULT_TYPE_HAS_BEGUN", Value = 10)]
    GTM_RESULT_TYPE_HAS_BEGUN = 10
  }

  /// <summary>
  /// This and the next two enums share the same two-value shape: 0 for success and 1 for a wrong
  /// request.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"IM_SEARCHING_CANCEL_RESULT_TYPE")]
  public enum IM_SEARCHING_CANCEL_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"IM_SEARCHING_CANCEL_RESULT_TYPE_SUCCESS", Value = 0)]
    IM_SEARCHING_CANCEL_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"IM_SEARCHING_CANCEL_RESULT_TYPE_WRONG_REQ", Value = 1)]
    IM_SEARCHING_CANCEL_RESULT_TYPE_WRONG_REQ = 1
  }

  /// <summary>
  /// The names are written with SUBSCRIT, and the schema Name strings use the same spelling, so
  /// serialization by name depends on it as written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"IM_SUBSCRIT_RESULT_TYPE")]
  public enum IM_SUBSCRIT_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"IM_SUBSCRIT_RESULT_TYPE_SUCCESS", Value = 0)]
    IM_SUBSCRIT_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"IM_SUBSCRIT_RESULT_TYPE_WRONG_REQ", Value = 1)]
    IM_SUBSCRIT_RESULT_TYPE_WRONG_REQ = 1
  }

  [global::ProtoBuf.ProtoContract(Name = @"PVP_QUIT_RESULT_TYPE")]
  public enum PVP_QUIT_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"PVP_QUIT_RESULT_TYPE_SUCCESS", Value = 0)]
    PVP_QUIT_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"PVP_QUIT_RESULT_TYPE_WRONG_REQ", Value = 1)]
    PVP_QUIT_RESULT_TYPE_WRONG_REQ = 1
  }

  /// <summary>
  /// Tracks room membership with the same NONE, JOINED and OUT progression that CHANNEL_USER_STATUS
  /// uses for channels.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ROOM_USER_STATUS")]
  public enum ROOM_USER_STATUS
  {
    [global::ProtoBuf.ProtoEnum(Name = @"ROOM_USER_STATUS_NONE", Value = 0)]
    ROOM_USER_STATUS_NONE = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"ROOM_USER_STATUS_JOINED", Value = 1)]
    ROOM_USER_STATUS_JOINED = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"ROOM_USER_STATUS_OUT", Value = 2)]
    ROOM_USER_STATUS_OUT = 2
  }

  /// <summary>
  /// An ordered three-level scale from Low (0) to High (2). Its Name attributes, unlike the other
  /// enums here, carry no type prefix, so schema names like Low must not clash with other enums in
  /// the same protobuf package.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"UserComplexity")]
  public enum UserComplexity
  {
    [global::ProtoBuf.ProtoEnum(Name = @"Low", Value = 0)]
    Low = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"Middle", Value = 1)]
    Middle = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"High", Value = 2)]
    High = 2
  }
}
