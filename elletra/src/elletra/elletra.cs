/*
 * Protobuf-net message classes for exit, chat and PvP-quit exchanges. Each class only holds
 * values: getters and setters touch a private field, and the ProtoMember attributes fix each
 * field's tag number and encoding. Requests and responses pair by name, and each response carries
 * a single enum result. Every class keeps an extension object, so fields it does not know survive
 * a read and write cycle. No class shares state or needs any call order beyond setting properties
 * before serializing.
 */
using System;
using ProtoBuf;

namespace elletra
{
  /// <summary>
  /// Has no members, so its encoded payload is empty and nothing inside it sets it apart from any
  /// other empty message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ExitReq")]
  public class ExitReq : IExtensible
  {
    /// <summary>
    /// Filled by Extensible.GetExtensionObject with fields read from the wire that match no
    /// ProtoMember here; it stays null until such data arrives or createIfMissing asks for one.
    /// </summary>
    private IExtension extensionObject;

    public ExitReq(){}

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"ExitRes")]
  public class ExitRes : IExtensible
  {
    private elletra.EXIT_RESULT_TYPE _EXIT_RESULT_TYPE;

    private IExtension extensionObject;

    public ExitRes(){}
		
    /// <summary>
    /// Enum values go out as varints of their integer value; IsRequired makes the serializer write
    /// the field even when it holds the enum's zero value.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"EXIT_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
    public elletra.EXIT_RESULT_TYPE EXIT_RESULT_TYPE
    {
      get { return _EXIT_RESULT_TYPE; }
      set { _EXIT_RESULT_TYPE = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"ChatInfo")]
  public class ChatInfo : IExtensible
  {
    private elletra.CHAT_TYPE _CHAT_TYPE;

    private string _name;

    private string _msg;

    private IExtension extensionObject;

    public ChatInfo(){}
		
    /// <summary>
    /// Tag numbers, not property names, identify fields on the wire, so renumbering tags 1 to 3
    /// here breaks peers that still use the old numbers.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"CHAT_TYPE", DataFormat = DataFormat.TwosComplement)]
    public elletra.CHAT_TYPE CHAT_TYPE
    {
      get { return _CHAT_TYPE; }
      set { _CHAT_TYPE = value; }
    }

    [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Strings are written as length-prefixed UTF-8; here msg is tag 3 while ChatReq gives msg tag
    /// 2, because numbering is per message.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"msg", DataFormat = DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Unlike ChatInfo it has no name field, only the chat type, text and yell flag.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ChatReq")]
  public class ChatReq : IExtensible
  {
    private elletra.CHAT_TYPE _CHAT_TYPE;

    private string _msg;
    private bool _isYell;

    private IExtension extensionObject;

    public ChatReq(){}

    [ProtoMember(1, IsRequired = true, Name=@"CHAT_TYPE", DataFormat = DataFormat.TwosComplement)]
    public elletra.CHAT_TYPE CHAT_TYPE
    {
      get { return _CHAT_TYPE; }
      set { _CHAT_TYPE = value; }
    }

    [ProtoMember(2, IsRequired = true, Name=@"msg", DataFormat = DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    
    /// <summary>
    /// Because the field is required, false is still sent: key byte 0x18 (tag 3, varint) followed
    /// by 0x00.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"isYell", DataFormat = DataFormat.Default)]
    public bool isYell
    {
      get { return _isYell; }
      set { _isYell = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Its single flag is required, so the message always encodes to two bytes: 0x08, then 0x00 or
    /// 0x01.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PvPQuitReq")]
  public class PvPQuitReq : IExtensible
  {

    private bool _isRoomOut;

    private IExtension extensionObject;

    public PvPQuitReq(){}

    [ProtoMember(1, IsRequired = true, Name=@"isRoomOut", DataFormat = DataFormat.Default)]
    public bool isRoomOut
    {
      get { return _isRoomOut; }
      set { _isRoomOut = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PvPQuitRes")]
  public class PvPQuitRes : IExtensible
  {
    private elletra.PVP_QUIT_RESULT_TYPE _PVP_QUIT_RESULT_TYPE;

    private IExtension extensionObject;

    public PvPQuitRes(){}

    [ProtoMember(1, IsRequired = true, Name=@"PVP_QUIT_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
    public elletra.PVP_QUIT_RESULT_TYPE PVP_QUIT_RESULT_TYPE
    {
      get { return _PVP_QUIT_RESULT_TYPE; }
      set { _PVP_QUIT_RESULT_TYPE = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"ChatChannelChangeReq")]
  public class ChatChannelChangeReq : IExtensible
  {
    /// <summary>
    /// Sent as an unsigned varint: index 3 encodes as 08 03 and index 300 as 08 AC 02, so values
    /// under 128 cost one byte.
    /// </summary>
    private uint _index;

    private IExtension extensionObject;

    public ChatChannelChangeReq(){}
		
    [ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"ChatChannelChangeRes")]
  public class ChatChannelChangeRes : IExtensible
  {
    private elletra.CHAT_RESULT_TYPE _CHAT_RESULT_TYPE;

    private IExtension extensionObject;

    public ChatChannelChangeRes(){}
		
    /// <summary>
    /// Same result pattern as ExitRes and PvPQuitRes: one required enum at tag 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"CHAT_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
    public elletra.CHAT_RESULT_TYPE CHAT_RESULT_TYPE
    {
      get { return _CHAT_RESULT_TYPE; }
      set { _CHAT_RESULT_TYPE = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
