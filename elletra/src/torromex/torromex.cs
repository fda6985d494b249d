/*
 * Protobuf-net message classes for a PvP match: an access request and response, player stat and
 * transform records built from small vector types, position, progress and latency updates, and
 * exit and drop notices. Larger messages nest smaller ones as length-prefixed sub-messages:
 * UserTransform embeds Vector3 and Vector4, and PositionUpdateReq and LocationInfo embed
 * UserTransform. Several records share a uint slotIndex field, and the Info wrappers hold a single
 * record rather than a list. Every class only stores values and keeps an extension object so
 * unknown fields round-trip; no state is shared and no call order is needed.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace torromex
{
  /// <summary>
  /// Both strings are required and written as length-prefixed UTF-8 under tags 1 and 2.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PVP_AccessReq")]
  public class PVP_AccessReq : IExtensible
  {
    private string _token;

    private string _id;
    private IExtension extensionObject;

    public PVP_AccessReq() { }

    [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mixes required scalars with one repeated field; towerHPs is the only field that can be absent
  /// from the payload, which happens when it is empty.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PVP_AccessRes")]
  public class PVP_AccessRes : IExtensible
  {
    private torromex.PVP_ACCESS_RESULT_TYPE _PVP_ACCESS_RESULT_TYPE;

    /// <summary>
    /// A ulong varint takes one byte below 128 and up to ten bytes at the top of its range.
    /// </summary>
    private ulong _matchEndTime;

    /// <summary>
    /// Readonly with no setter, so protobuf-net adds decoded items to this existing list;
    /// deserializing into an object that already holds items appends to them rather than replacing
    /// them.
    /// </summary>
    private readonly List<uint> _towerHPs = new List<uint>();

    private uint _characterResponseTime;

    private uint _mapID;

    private uint _statusDescCooltime;

    private uint _loadingTime;

    private IExtension extensionObject;

    public PVP_AccessRes() { }

    [ProtoMember(1, IsRequired = true, Name = @"PVP_ACCESS_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
    public torromex.PVP_ACCESS_RESULT_TYPE PVP_ACCESS_RESULT_TYPE
    {
      get { return _PVP_ACCESS_RESULT_TYPE; }
      set { _PVP_ACCESS_RESULT_TYPE = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"matchEndTime", DataFormat = DataFormat.TwosComplement)]
    public ulong matchEndTime
    {
      get { return _matchEndTime; }
      set { _matchEndTime = value; }
    }

    /// <summary>
    /// Not packed, so every element gets its own key: [100, 50] encodes as 18 64 18 32, and an
    /// empty list writes nothing.
    /// </summary>
    [ProtoMember(3, Name = @"towerHPs", DataFormat = DataFormat.TwosComplement)]
    public List<uint> towerHPs
    {
      get { return _towerHPs; }
    }

    /// <summary>
    /// Required, so zero is still written; the three uint fields after it follow the same rule at
    /// tags 5 to 7.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"characterResponseTime", DataFormat = DataFormat.TwosComplement)]
    public uint characterResponseTime
    {
      get { return _characterResponseTime; }
      set { _characterResponseTime = value; }
    }

    [ProtoMember(5, IsRequired = true, Name = @"mapID", DataFormat = DataFormat.TwosComplement)]
    public uint mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    
    [ProtoMember(6, IsRequired = true, Name=@"statusDescCooltime", DataFormat = DataFormat.TwosComplement)]
    public uint statusDescCooltime
    {
      get { return _statusDescCooltime; }
      set { _statusDescCooltime = value; }
    }

    [ProtoMember(7, IsRequired = true, Name = @"loadingTime", DataFormat = DataFormat.TwosComplement)]
    public uint loadingTime
    {
      get { return _loadingTime; }
      set { _loadingTime = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one player's stats, slot and position; UserInfo carries a list of these.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UserInfos")]
  public class UserInfos : IExtensible
  {
    /// <summary>
    /// Signed int in TwosComplement format: a negative value is sign-extended and costs ten bytes,
    /// so -1 encodes as 08, then nine FF bytes, then 01.
    /// </summary>
    private int _AttackSpeed;

    private int _moveSpeed;

    private uint _hp;

    /// <summary>
    /// The same slotIndex field type appears in ProgressInfos, PeerLatencyInfos and DropPeerInfo.
    /// </summary>
    private uint _slotIndex;
    private torromex.Vector3 _Vector3;

    private IExtension extensionObject;

    public UserInfos() { }

    [ProtoMember(1, IsRequired = true, Name = @"AttackSpeed", DataFormat = DataFormat.TwosComplement)]
    public int AttackSpeed
    {
      get { return _AttackSpeed; }
      set { _AttackSpeed = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"moveSpeed", DataFormat = DataFormat.TwosComplement)]
    public int moveSpeed
    {
      get { return _moveSpeed; }
      set { _moveSpeed = value; }
    }

    /// <summary>
    /// hp and slotIndex are uints, so unlike the two speeds they never take the ten-byte negative
    /// form and need at most five bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"slotIndex", DataFormat = DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }

    /// <summary>
    /// Nested message: written as key 0x2A, a length byte, then the Vector3's own 15 bytes.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name = @"Vector3", DataFormat = DataFormat.Default)]
    public torromex.Vector3 Vector3
    {
      get { return _Vector3; }
      set { _Vector3 = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated list of UserInfos; each element is written as its own tag-1 length-prefixed
  /// entry in list order, and an empty list yields an empty payload.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UserInfo")]
  public class UserInfo : IExtensible
  {
    /// <summary>
    /// Readonly with only a getter, so callers fill it with Add and deserialization appends into
    /// it.
    /// </summary>
    private readonly List<torromex.UserInfos> _UserInfos = new List<torromex.UserInfos>();

    private IExtension extensionObject;

    public UserInfo() { }

    [ProtoMember(1, Name = @"UserInfos", DataFormat = DataFormat.Default)]
    public List<torromex.UserInfos> UserInfos
    {
      get { return _UserInfos; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its two required fixed-size floats make its payload always 10 bytes: key 0x0D, four bytes, key
  /// 0x15, four bytes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Vector2")]
  public class Vector2 : IExtensible
  {
    private float _posX;

    private float _posZ;

    private IExtension extensionObject;

    public Vector2() { }

    /// <summary>
    /// FixedSize writes the float as four little-endian IEEE 754 bytes whatever its value, so 1.0
    /// becomes 00 00 80 3F.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"posX", DataFormat = DataFormat.FixedSize)]
    public float posX
    {
      get { return _posX; }
      set { _posX = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"posZ", DataFormat = DataFormat.FixedSize)]
    public float posZ
    {
      get { return _posZ; }
      set { _posZ = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three required floats give a fixed 15-byte payload, which is why a nested Vector3 always
  /// carries length byte 0x0F.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Vector3")]
  public class Vector3 : IExtensible
  {
    private float _posX;

    private float _posY;

    private float _posZ;

    private IExtension extensionObject;

    public Vector3() { }

    /// <summary>
    /// Tag 1 with wire type 5 gives key 0x0D; posY and posZ follow as 0x15 and 0x1D.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"posX", DataFormat = DataFormat.FixedSize)]
    public float posX
    {
      get { return _posX; }
      set { _posX = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"posY", DataFormat = DataFormat.FixedSize)]
    public float posY
    {
      get { return _posY; }
      set { _posY = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"posZ", DataFormat = DataFormat.FixedSize)]
    public float posZ
    {
      get { return _posZ; }
      set { _posZ = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four required floats at tags 1 to 4 give a fixed 20-byte payload.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Vector4")]
  public class Vector4 : IExtensible
  {
    private float _rotX;

    private float _rotY;

    private float _rotZ;

    private float _rotW;

    private IExtension extensionObject;

    public Vector4() { }

    /// <summary>
    /// Keys run 0x0D, 0x15, 0x1D and 0x25 for tags 1 to 4, each followed by four bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"rotX", DataFormat = DataFormat.FixedSize)]
    public float rotX
    {
      get { return _rotX; }
      set { _rotX = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"rotY", DataFormat = DataFormat.FixedSize)]
    public float rotY
    {
      get { return _rotY; }
      set { _rotY = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"rotZ", DataFormat = DataFormat.FixedSize)]
    public float rotZ
    {
      get { return _rotZ; }
      set { _rotZ = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"rotW", DataFormat = DataFormat.FixedSize)]
    public float rotW
    {
      get { return _rotW; }
      set { _rotW = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// With both parts set it encodes as 0x0A 0x0F plus 15 bytes for Vector3, then 0x12 0x14 plus 20
  /// bytes for Vector4, 39 bytes in total.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UserTransform")]
  public class UserTransform : IExtensible
  {
    private torromex.Vector3 _Vector3;

    private torromex.Vector4 _Vector4;
    private IExtension extensionObject;

    public UserTransform() { }

    [ProtoMember(1, IsRequired = true, Name = @"Vector3", DataFormat = DataFormat.Default)]
    public torromex.Vector3 Vector3
    {
      get { return _Vector3; }
      set { _Vector3 = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"Vector4", DataFormat = DataFormat.Default)]
    public torromex.Vector4 Vector4
    {
      get { return _Vector4; }
      set { _Vector4 = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a UserTransform with a stop flag; LocationInfo carries the same pair plus time and id,
  /// but puts isStop at tag 4 instead of 2.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PositionUpdateReq")]
  public class PositionUpdateReq : IExtensible
  {
    private torromex.UserTransform _UserTransform;

    /// <summary>
    /// Required bool, so both states are sent: 10 00 or 10 01.
    /// </summary>
    private bool _isStop;

    private IExtension extensionObject;

    public PositionUpdateReq() { }

    /// <summary>
    /// UserTransform is a nested message under key 0x0A; with both vectors set, its 39 bytes plus
    /// key and length byte make the field 41 bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"UserTransform", DataFormat = DataFormat.Default)]
    public torromex.UserTransform UserTransform
    {
      get { return _UserTransform; }
      set { _UserTransform = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"isStop", DataFormat = DataFormat.Default)]
    public bool isStop
    {
      get { return _isStop; }
      set { _isStop = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"LocationInfo")]
  public class LocationInfo : IExtensible
  {
    private torromex.UserTransform _UserTransform;

    /// <summary>
    /// Ulong varint at tag 2; the id at tag 3 is a uint here, unlike the string id in
    /// PVP_AccessReq.
    /// </summary>
    private ulong _time;

    private uint _id;

    private bool _isStop;
    private IExtension extensionObject;

    public LocationInfo() { }

    [ProtoMember(1, IsRequired = true, Name = @"UserTransform", DataFormat = DataFormat.Default)]
    public torromex.UserTransform UserTransform
    {
      get { return _UserTransform; }
      set { _UserTransform = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
    public ulong time
    {
      get { return _time; }
      set { _time = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"isStop", DataFormat = DataFormat.Default)]
    public bool isStop
    {
      get { return _isStop; }
      set { _isStop = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so its payload is empty and nothing inside it separates it from PVP_ExitReq.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MatchBeginInfo")]
  public class MatchBeginInfo : IExtensible
  {
    private IExtension extensionObject;

    public MatchBeginInfo() { }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"MatchEndInfo")]
  public class MatchEndInfo : IExtensible
  {
    /// <summary>
    /// Single required enum at tag 1; an enum value of zero is still written.
    /// </summary>
    private torromex.TEAM_TYPE _TEAM_TYPE;

    private IExtension extensionObject;

    public MatchEndInfo() { }

    [ProtoMember(1, IsRequired = true, Name = @"TEAM_TYPE", DataFormat = DataFormat.TwosComplement)]
    public torromex.TEAM_TYPE TEAM_TYPE
    {
      get { return _TEAM_TYPE; }
      set { _TEAM_TYPE = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only the value; ProgressInfos pairs the same progressValue field with a slotIndex.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MatchProgressReq")]
  public class MatchProgressReq : IExtensible
  {
    private uint _progressValue;

    private IExtension extensionObject;

    public MatchProgressReq() { }

    [ProtoMember(1, IsRequired = true, Name = @"progressValue", DataFormat = DataFormat.TwosComplement)]
    public uint progressValue
    {
      get { return _progressValue; }
      set { _progressValue = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ProgressInfos")]
  public class ProgressInfos : IExtensible
  {
    /// <summary>
    /// Both uints are required varints at tags 1 and 2, so slot 2 with progress 50 encodes as 08 02
    /// 10 32.
    /// </summary>
    private uint _slotIndex;

    private uint _progressValue;
    private IExtension extensionObject;

    public ProgressInfos() { }

    [ProtoMember(1, IsRequired = true, Name = @"slotIndex", DataFormat = DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"progressValue", DataFormat = DataFormat.TwosComplement)]
    public uint progressValue
    {
      get { return _progressValue; }
      set { _progressValue = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds exactly one ProgressInfos, not a list, unlike UserInfo, which holds many records.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MatchProgressInfo")]
  public class MatchProgressInfo : IExtensible
  {
    private torromex.ProgressInfos _ProgressInfos;

    private IExtension extensionObject;

    public MatchProgressInfo() { }

    /// <summary>
    /// If tag 1 appears twice in one payload, protobuf merge rules combine the two sub-messages
    /// into one record rather than building a list.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"ProgressInfos", DataFormat = DataFormat.Default)]
    public torromex.ProgressInfos ProgressInfos
    {
      get { return _ProgressInfos; }
      set { _ProgressInfos = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape as MatchProgressReq, one required uint at tag 1; PeerLatencyInfos adds the
  /// slotIndex.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PeerLatencyReq")]
  public class PeerLatencyReq : IExtensible
  {
    private uint _latency;

    private IExtension extensionObject;

    public PeerLatencyReq() { }

    [ProtoMember(1, IsRequired = true, Name = @"latency", DataFormat = DataFormat.TwosComplement)]
    public uint latency
    {
      get { return _latency; }
      set { _latency = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"PeerLatencyInfos")]
  public class PeerLatencyInfos : IExtensible
  {
    /// <summary>
    /// Same layout as ProgressInfos with latency in place of progressValue: slot 1 with latency 200
    /// encodes as 08 01 10 C8 01.
    /// </summary>
    private uint _slotIndex;

    private uint _latency;

    private IExtension extensionObject;

    public PeerLatencyInfos() { }

    [ProtoMember(1, IsRequired = true, Name = @"slotIndex", DataFormat = DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"latency", DataFormat = DataFormat.TwosComplement)]
    public uint latency
    {
      get { return _latency; }
      set { _latency = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One PeerLatencyInfos per message, the same single-record wrapper shape as MatchProgressInfo.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PeerLatencyInfo")]
  public class PeerLatencyInfo : IExtensible
  {
    private torromex.PeerLatencyInfos _PeerLatencyInfos;

    private IExtension extensionObject;

    public PeerLatencyInfo() { }

    [ProtoMember(1, IsRequired = true, Name = @"PeerLatencyInfos", DataFormat = DataFormat.Default)]
    public torromex.PeerLatencyInfos PeerLatencyInfos
    {
      get { return _PeerLatencyInfos; }
      set { _PeerLatencyInfos = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty like MatchBeginInfo; its payload is zero bytes unless extension data was captured.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PVP_ExitReq")]
  public class PVP_ExitReq : IExtensible
  {
    private IExtension extensionObject;

    public PVP_ExitReq() { }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"PVP_ExitRes")]
  public class PVP_ExitRes : IExtensible
  {
    private torromex.PVP_EXIT_RESULT_TYPE _PVP_EXIT_RESULT_TYPE;

    private IExtension extensionObject;

    public PVP_ExitRes() { }

    /// <summary>
    /// Same required-enum pattern as MatchEndInfo: one enum at tag 1, written even at zero.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"PVP_EXIT_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
    public torromex.PVP_EXIT_RESULT_TYPE PVP_EXIT_RESULT_TYPE
    {
      get { return _PVP_EXIT_RESULT_TYPE; }
      set { _PVP_EXIT_RESULT_TYPE = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a slotIndex, the same uint used by UserInfos, ProgressInfos and PeerLatencyInfos;
  /// slot 0 still encodes as 08 00 because the field is required.
  /// </summary>
  [Serializable, ProtoContract(Name = @"DropPeerInfo")]
  public class DropPeerInfo : IExtensible
  {
    private uint _slotIndex;

    private IExtension extensionObject;

    public DropPeerInfo() { }

    [ProtoMember(1, IsRequired = true, Name = @"slotIndex", DataFormat = DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
