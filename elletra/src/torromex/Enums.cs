/*
 * Declares five protobuf-net enumerations, each with two members numbered 0 and 1. The
 * ProtoContract and ProtoEnum attributes fix the names and numbers that serialization uses, so
 * these values must stay stable for messages to match.
 */
namespace torromex
{
  [global::ProtoBuf.ProtoContract(Name = @"ACTION_TYPE")]
  public enum ACTION_TYPE
  {
    /// <summary>
    /// The ProtoEnum Value matches the C# constant. Changing either one changes what other code
    /// reads for an existing number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"ACTION_TYPE_METAMORPHOSIS", Value = 0)]
    ACTION_TYPE_METAMORPHOSIS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"ACTION_TYPE_BUFF", Value = 1)]
    ACTION_TYPE_BUFF = 1
  }

  [global::ProtoBuf.ProtoContract(Name = @"OBJECT_TYPE")]
  public enum OBJECT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"OBJECT_TYPE_UNIT", Value = 0)]
    OBJECT_TYPE_UNIT = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"OBJECT_TYPE_TOWER", Value = 1)]
    OBJECT_TYPE_TOWER = 1
  }

  [global::ProtoBuf.ProtoContract(Name = @"PVP_ACCESS_RESULT_TYPE")]
  public enum PVP_ACCESS_RESULT_TYPE
  {
    /// <summary>
    /// Success is 0, which is also the C# default for this enum. So a result field that was never
    /// assigned reads as success.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"PVP_ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS", Value = 0)]
    PVP_ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"PVP_ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL", Value = 1)]
    PVP_ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL = 1
  }

  [global::ProtoBuf.ProtoContract(Name = @"PVP_EXIT_RESULT_TYPE")]
  public enum PVP_EXIT_RESULT_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name = @"PVP_EXIT_RESULT_TYPE_SUCCESS", Value = 0)]
    PVP_EXIT_RESULT_TYPE_SUCCESS = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"PVP_EXIT_RESULT_TYPE_WRONG_REQ", Value = 1)]
    PVP_EXIT_RESULT_TYPE_WRONG_REQ = 1
  }

  [global::ProtoBuf.ProtoContract(Name = @"TEAM_TYPE")]
  public enum TEAM_TYPE
  {
    /// <summary>
    /// The numbers start at 0 even though the names end in 1 and 2. For example, TEAM_TYPE_2 is
    /// written and read as 1.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"TEAM_TYPE_1", Value = 0)]
    TEAM_TYPE_1 = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"TEAM_TYPE_2", Value = 1)]
    TEAM_TYPE_2 = 1
  }
}
