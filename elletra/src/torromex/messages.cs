/*
 * Defines the protobuf-net message contracts that client and server exchange for
 * player-versus-player play. Each class is a flat set of properties, and its ProtoMember tag
 * numbers, not its names or declaration order, fix the wire layout. Some requests, such as
 * PingReq, carry no fields. Others nest position types and slot indices, and EffectInfo nests a
 * list of EffectInfos that each nest their own list of ApplyFunctionInfos, so one message can
 * report many hits with many applied functions. Required fields are always written, while optional
 * ones sit in nullable fields and are written only when their Specified flag is true.
 */
namespace torromex
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PingReq")]
  public partial class PingReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts null and is filled only when needed; it stores fields whose tags this class does not
    /// declare, so a message from a peer with a wider contract can be read and written back without
    /// losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create the instance before filling fields;
    /// with no fields declared, a PingReq encodes to an empty body unless extension data was kept.
    /// </summary>
    public PingReq() {}

    /// <summary>
    /// Explicit interface implementation, so it is reached only through an IExtensible reference;
    /// passing the field by ref lets the library create and store the extension object on first use
    /// when createIfMissing is true, and return null while nothing is stored when it is false.
    /// </summary>
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PongRes")]
  public partial class PongRes : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
  
    /// <summary>
    /// Declares no fields either, so its encoded body is the same empty byte sequence as PingReq's
    /// and nothing in the bytes tells the two apart.
    /// </summary>
    public PongRes() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"UseSkillReq")]
  public partial class UseSkillReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so it is written even when zero; TwosComplement on an int gives a plain varint, so
    /// a negative value costs ten bytes on the wire.
    /// </summary>
    private int _skillSlotID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"skillSlotID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillSlotID
    {
      get { return _skillSlotID; }
      set { _skillSlotID = value; }
    }
    /// <summary>
    /// DataFormat.Default writes this nested contract as a length-delimited submessage under tag 2.
    /// </summary>
    private torromex.Vector4 _Vector4;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Vector4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector4 Vector4
    {
      get { return _Vector4; }
      set { _Vector4 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public UseSkillReq() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"UseSkillReqInfo")]
  public partial class UseSkillReqInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tags are scoped per message, so the same Vector4 property sits under tag 1 here but tag 2 in
    /// UseSkillReq; copying between the two must go through the properties, not raw bytes.
    /// </summary>
    private torromex.Vector4 _Vector4;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Vector4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector4 Vector4
    {
      get { return _Vector4; }
      set { _Vector4 = value; }
    }
    /// <summary>
    /// Unsigned, unlike UseSkillReq.skillSlotID, so moving a slot between the two needs a cast; an
    /// unchecked cast of 3000000000 to int gives -1294967296.
    /// </summary>
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    /// <summary>
    /// Signed varint like every TwosComplement int here, so IDs from 0 to 127 take one byte and any
    /// negative ID takes ten.
    /// </summary>
    private int _skillID;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillID
    {
      get { return _skillID; }
      set { _skillID = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public UseSkillReqInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ActionReq")]
  public partial class ActionReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The enum is written as the varint of its underlying integer, so sender and receiver must
    /// agree on ACTION_TYPE's numeric values; renaming a member is harmless, renumbering one is
    /// not.
    /// </summary>
    private torromex.ACTION_TYPE _ACTION_TYPE;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ACTION_TYPE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public torromex.ACTION_TYPE ACTION_TYPE
    {
      get { return _ACTION_TYPE; }
      set { _ACTION_TYPE = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public ActionReq() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ActionTerminateInfo")]
  public partial class ActionTerminateInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Pairs a slot with the action type so the receiver knows which slot's action ended and which
    /// kind it was.
    /// </summary>
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    private torromex.ACTION_TYPE _ACTION_TYPE;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"ACTION_TYPE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public torromex.ACTION_TYPE ACTION_TYPE
    {
      get { return _ACTION_TYPE; }
      set { _ACTION_TYPE = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public ActionTerminateInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ActionFailRes")]
  public partial class ActionFailRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries only the action type, so the receiver learns which kind of action failed but gets no
    /// slot index or reason in this message.
    /// </summary>
    private torromex.ACTION_TYPE _ACTION_TYPE;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ACTION_TYPE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public torromex.ACTION_TYPE ACTION_TYPE
    {
      get { return _ACTION_TYPE; }
      set { _ACTION_TYPE = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public ActionFailRes() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ActionInfo")]
  public partial class ActionInfo : global::ProtoBuf.IExtensible
  {
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    /// <summary>
    /// Unsigned and required, so a value of zero is still sent and the field can never hold a
    /// negative count.
    /// </summary>
    private uint _leftTime;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leftTime
    {
      get { return _leftTime; }
      set { _leftTime = value; }
    }
    private torromex.ACTION_TYPE _ACTION_TYPE;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"ACTION_TYPE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public torromex.ACTION_TYPE ACTION_TYPE
    {
      get { return _ACTION_TYPE; }
      set { _ACTION_TYPE = value; }
    }
    /// <summary>
    /// Held as int? so absence and zero are distinct states; the getter turns absence into 0, so
    /// check skillIDSpecified first whenever 0 may be a real ID.
    /// </summary>
    private int? _skillID;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillID
    {
      get { return _skillID ?? default(int); }
      // Any assignment, even of 0, makes the field present and therefore written.
      set { _skillID = value; }
    }
    /// <summary>
    /// XmlIgnore keeps XmlSerializer from emitting the flag as data, and Browsable(false) hides it
    /// from property grids.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIDSpecified
    {
      get { return _skillID != null; }
      // Setting true only fills a missing value with 0 and keeps an existing one; setting false
      // drops it. Example: skillID = 7 then skillIDSpecified = true leaves 7, while
      // skillIDSpecified = false then true leaves 0.
      set
      {
        if (value && _skillID == null)
        {
          _skillID = default(int);
        }
        else if (!value && _skillID != null)
        {
          _skillID = null;
        }
      }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize followed by the member name by reflection, so renaming
    /// the property without renaming this method breaks the link and changes when the field is
    /// written.
    /// </summary>
    private bool ShouldSerializeskillID()
    {
      return skillIDSpecified;
    }
    /// <summary>
    /// Follows the ComponentModel Reset-plus-name convention; it clears presence rather than
    /// storing 0, so the field is not written until it is set again.
    /// </summary>
    private void ResetskillID()
    {
      skillIDSpecified = false;
    }
    private ProtoBuf.IExtension extensionObject;
  
    public ActionInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"RevivalInfo")]
  public partial class RevivalInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required nested position written as a length-delimited submessage under tag 1.
    /// </summary>
    private torromex.Vector3 _Vector3;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Vector3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector3 Vector3
    {
      get { return _Vector3; }
      set { _Vector3 = value; }
    }
    /// <summary>
    /// Identifies which slot is revived; as a required uint it is written even for slot 0.
    /// </summary>
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public RevivalInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"MetamorphosisEnergyChangeInfo")]
  public partial class MetamorphosisEnergyChangeInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required bool written as a one-byte varint of 0 or 1, so false is still sent explicitly.
    /// </summary>
    private bool _isCharged;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"isCharged", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isCharged
    {
      get { return _isCharged; }
      set { _isCharged = value; }
    }
    /// <summary>
    /// Unsigned, so the energy value can't go below zero on the wire; each read replaces the
    /// previous value rather than adding to it.
    /// </summary>
    private uint _currentPoint;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"currentPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currentPoint
    {
      get { return _currentPoint; }
      set { _currentPoint = value; }
    }
    /// <summary>
    /// Three states: absent, false or true. The getter reports absent as false, so only
    /// isMetamorphosisAbleSpecified tells "not sent" from "sent as false".
    /// </summary>
    private bool? _isMetamorphosisAble;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"isMetamorphosisAble", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isMetamorphosisAble
    {
      // Reading never changes presence; only the setter or the Specified flag does.
      get { return _isMetamorphosisAble ?? default(bool); }
      set { _isMetamorphosisAble = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isMetamorphosisAbleSpecified
    {
      get { return _isMetamorphosisAble != null; }
      set
      {
        if (value && _isMetamorphosisAble == null)
        {
          _isMetamorphosisAble = default(bool);
        }
        else if (!value && _isMetamorphosisAble != null)
        {
          _isMetamorphosisAble = null;
        }
      }
    }
    private bool ShouldSerializeisMetamorphosisAble()
    {
      return isMetamorphosisAbleSpecified;
    }
    private void ResetisMetamorphosisAble()
    {
      isMetamorphosisAbleSpecified = false;
    }
    private ProtoBuf.IExtension extensionObject;
  
    public MetamorphosisEnergyChangeInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"DashStartReq")]
  public partial class DashStartReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both positional parts are required, so a sender must set the Vector3 and the Vector4 before
    /// writing.
    /// </summary>
    private torromex.Vector3 _Vector3;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Vector3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector3 Vector3
    {
      get { return _Vector3; }
      set { _Vector3 = value; }
    }
    private torromex.Vector4 _Vector4;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Vector4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector4 Vector4
    {
      get { return _Vector4; }
      set { _Vector4 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public DashStartReq() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"DashStartInfo")]
  public partial class DashStartInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Nested contract under tag 1, written as a length-delimited submessage like the vector types.
    /// </summary>
    private torromex.UserTransform _UserTransform;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"UserTransform", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.UserTransform UserTransform
    {
      get { return _UserTransform; }
      set { _UserTransform = value; }
    }
    /// <summary>
    /// ulong varint, from one byte for small values up to ten for the largest, and written even
    /// when zero because it is required.
    /// </summary>
    private ulong _time;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Tag 3 here, while other messages put slotIndex under 1 or 2; the tag only has to match
    /// between the two ends of this one message type.
    /// </summary>
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public DashStartInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"DashEndReq")]
  public partial class DashEndReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries a single required position, so the body is just that one submessage.
    /// </summary>
    private torromex.Vector3 _Vector3;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Vector3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector3 Vector3
    {
      get { return _Vector3; }
      set { _Vector3 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public DashEndReq() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"DashEndInfo")]
  public partial class DashEndInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same required position as in DashEndReq, under the same tag 1.
    /// </summary>
    private torromex.Vector3 _Vector3;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Vector3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector3 Vector3
    {
      get { return _Vector3; }
      set { _Vector3 = value; }
    }
    /// <summary>
    /// Declared before slotIndex but tagged 3 while slotIndex has 2; tags, not declaration order,
    /// identify fields, so moving declarations is harmless, but swapping the numbers would make
    /// older peers read the time as the slot and the slot as the time.
    /// </summary>
    private ulong _time;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Tag 2, below time's tag 3, so on the wire the slot comes before the time even though it is
    /// declared after it.
    /// </summary>
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public DashEndInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ColliderJudgeReq")]
  public partial class ColliderJudgeReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required two-component position written as a nested submessage under tag 1.
    /// </summary>
    private torromex.Vector2 _Vector2;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Vector2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public torromex.Vector2 Vector2
    {
      get { return _Vector2; }
      set { _Vector2 = value; }
    }
    /// <summary>
    /// Required bool written as 0 or 1 every time.
    /// </summary>
    private bool _area;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"area", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool area
    {
      get { return _area; }
      set { _area = value; }
    }
    /// <summary>
    /// Optional here, unlike the required slot indices elsewhere; the getter returns 0 when absent,
    /// the same as a present slot 0, so slotIndexSpecified is the only way to tell them apart.
    /// </summary>
    private uint? _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex ?? default(uint); }
      set { _slotIndex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool slotIndexSpecified
    {
      get { return _slotIndex != null; }
      set
      {
        // Turning the flag on keeps any slot already set and fills 0 only when none was; turning
        // it off drops the value so tag 3 is left out.
        if (value && _slotIndex == null)
        {
          _slotIndex = default(uint);
        }
        else if (!value && _slotIndex != null)
        {
          _slotIndex = null;
        }
      }
    }
    private bool ShouldSerializeslotIndex()
    {
      return slotIndexSpecified;
    }
    private void ResetslotIndex()
    {
      slotIndexSpecified = false;
    }
    private ProtoBuf.IExtension extensionObject;
  
    public ColliderJudgeReq() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ApplyFunctionInfos")]
  public partial class ApplyFunctionInfos : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required ID, written under tag 1 in every entry of an EffectInfos list.
    /// </summary>
    private uint _ApplyFunctionID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ApplyFunctionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ApplyFunctionID
    {
      get { return _ApplyFunctionID; }
      set { _ApplyFunctionID = value; }
    }
    /// <summary>
    /// Optional argument; when arg1Specified is false nothing is written under tag 2 and the getter
    /// returns 0.
    /// </summary>
    private uint? _arg1;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"arg1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint arg1
    {
      get { return _arg1 ?? default(uint); }
      set { _arg1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool arg1Specified
    {
      get { return _arg1 != null; }
      set
      {
        if (value && _arg1 == null)
        {
          _arg1 = default(uint);
        }
        else if (!value && _arg1 != null)
        {
          _arg1 = null;
        }
      }
    }
    /// <summary>
    /// Bound to the arg1 property by its name, so the two must be renamed together.
    /// </summary>
    private bool ShouldSerializearg1()
    {
      return arg1Specified;
    }
    private void Resetarg1()
    {
      arg1Specified = false;
    }
    private ProtoBuf.IExtension extensionObject;
  
    public ApplyFunctionInfos() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"EffectInfos")]
  public partial class EffectInfos : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Source and target slots are both required, so every effect entry names who caused it and who
    /// received it.
    /// </summary>
    private uint _fromSlotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"fromSlotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromSlotIndex
    {
      get { return _fromSlotIndex; }
      set { _fromSlotIndex = value; }
    }
    private uint _toSlotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"toSlotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint toSlotIndex
    {
      get { return _toSlotIndex; }
      set { _toSlotIndex = value; }
    }
    /// <summary>
    /// Unsigned and required, so it can't carry a negative amount.
    /// </summary>
    private uint _hp;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// Readonly and created inline, so it is never null and has no setter; reading appends each
    /// tag-4 record to the existing list, so deserializing into an instance that already holds
    /// entries keeps the old ones. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<torromex.ApplyFunctionInfos> _ApplyFunctionInfos = new global::System.Collections.Generic.List<torromex.ApplyFunctionInfos>();
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"ApplyFunctionInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<torromex.ApplyFunctionInfos> ApplyFunctionInfos { get { return _ApplyFunctionInfos; } }
  
    /// <summary>
    /// Required even when the entry carries no buff, so some value, possibly 0, is always sent.
    /// </summary>
    private uint _BuffID;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"BuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint BuffID
    {
      get { return _BuffID; }
      set { _BuffID = value; }
    }
    /// <summary>
    /// Enum written as the varint of its underlying value under tag 6; both ends must agree on
    /// OBJECT_TYPE's numbers.
    /// </summary>
    private torromex.OBJECT_TYPE _OBJECT_TYPE;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"OBJECT_TYPE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public torromex.OBJECT_TYPE OBJECT_TYPE
    {
      get { return _OBJECT_TYPE; }
      set { _OBJECT_TYPE = value; }
    }
    /// <summary>
    /// Required here, though ActionInfo carries skillID as optional.
    /// </summary>
    private int _skillID;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillID
    {
      get { return _skillID; }
      set { _skillID = value; }
    }
    /// <summary>
    /// Absent and false are different states on the wire, and the getter reports both as false.
    /// </summary>
    private bool? _isCritical;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"isCritical", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isCritical
    {
      get { return _isCritical ?? default(bool); }
      set { _isCritical = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isCriticalSpecified
    {
      get { return _isCritical != null; }
      set
      {
        if (value && _isCritical == null)
        {
          _isCritical = default(bool);
        }
        else if (!value && _isCritical != null)
        {
          _isCritical = null;
        }
      }
    }
    /// <summary>
    /// Signed and optional, unlike the unsigned hp, so a negative drain can be sent, at a cost of
    /// ten bytes as a varint.
    /// </summary>
    private int? _drainHP;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"drainHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int drainHP
    {
      get { return _drainHP ?? default(int); }
      set { _drainHP = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool drainHPSpecified
    {
      get { return _drainHP != null; }
      // Same rules as the other Specified setters: true fills a missing value with 0, false
      // removes it.
      set
      {
        if (value && _drainHP == null)
        {
          _drainHP = default(int);
        }
        else if (!value && _drainHP != null)
        {
          _drainHP = null;
        }
      }
    }
    /// <summary>
    /// Optional flag; read isAvoidSpecified to tell "not sent" from "sent as false".
    /// </summary>
    private bool? _isAvoid;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"isAvoid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isAvoid
    {
      get { return _isAvoid ?? default(bool); }
      set { _isAvoid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isAvoidSpecified
    {
      get { return _isAvoid != null; }
      set
      {
        if (value && _isAvoid == null)
        {
          _isAvoid = default(bool);
        }
        else if (!value && _isAvoid != null)
        {
          _isAvoid = null;
        }
      }
    }
    /// <summary>
    /// These ShouldSerialize and Reset pairs sit after all three properties, but protobuf-net binds
    /// them by name, not position, so their placement does not matter.
    /// </summary>
    private bool ShouldSerializeisCritical()
    {
      return isCriticalSpecified;
    }
    private void ResetisCritical()
    {
      isCriticalSpecified = false;
    }
    /// <summary>
    /// Returns drainHPSpecified, so a present drain of 0 is still written while an absent one is
    /// skipped.
    /// </summary>
    private bool ShouldSerializedrainHP()
    {
      return drainHPSpecified;
    }
    private void ResetdrainHP()
    {
      drainHPSpecified = false;
    }
    private bool ShouldSerializeisAvoid()
    {
      return isAvoidSpecified;
    }
    private void ResetisAvoid()
    {
      isAvoidSpecified = false;
    }
    private ProtoBuf.IExtension extensionObject;
  
    public EffectInfos() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"EffectInfo")]
  public partial class EffectInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly list that is never null; an EffectInfo with no entries encodes to an empty body,
    /// and reading appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<torromex.EffectInfos> _EffectInfos = new global::System.Collections.Generic.List<torromex.EffectInfos>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"EffectInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<torromex.EffectInfos> EffectInfos { get { return _EffectInfos; } }
  
    private ProtoBuf.IExtension extensionObject;
  
    public EffectInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ApplyFunctionTerminateInfo")]
  public partial class ApplyFunctionTerminateInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required pair that names the slot and the applied function whose effect ends.
    /// </summary>
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    /// <summary>
    /// The Name here is lower-case applyFunctionID while ApplyFunctionInfos uses ApplyFunctionID;
    /// the binary wire uses only tag 2, so the spelling matters only to text formats or schema
    /// export.
    /// </summary>
    private uint _applyFunctionID;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"applyFunctionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint applyFunctionID
    {
      get { return _applyFunctionID; }
      set { _applyFunctionID = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public ApplyFunctionTerminateInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"BuffMaxHPIncreaseInfo")]
  public partial class BuffMaxHPIncreaseInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required slot the new health values belong to.
    /// </summary>
    private uint _slotIndex;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    /// <summary>
    /// Current and maximum health travel together, so the receiver can update both from one
    /// message; each is unsigned and written even when zero.
    /// </summary>
    private uint _hp;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// Tag 3 holds the new maximum, and tag 2 the current value sent alongside it.
    /// </summary>
    private uint _maxHP;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxHP
    {
      get { return _maxHP; }
      set { _maxHP = value; }
    }
    private ProtoBuf.IExtension extensionObject;
  
    public BuffMaxHPIncreaseInfo() {}

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
      }

}
