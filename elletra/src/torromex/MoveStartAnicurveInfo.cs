/*
 * Relays to the other players that the player with this id moves along an animation curve from the transform in
 * field 3, stamped with the server time in field 1.
 * The animation curve used is in field 4.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"MoveStartAnicurveInfo")]
  public class MoveStartAnicurveInfo : IExtensible
  {
    private ulong _time;

    private uint _id;

    private torromex.UserTransform _UserTransform;

    private uint _anicurveID;

    private IExtension extensionObject;

    public MoveStartAnicurveInfo() { }

    [ProtoMember(1, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
    public ulong time
    {
      get { return _time; }
      set { _time = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"UserTransform", DataFormat = DataFormat.Default)]
    public torromex.UserTransform UserTransform
    {
      get { return _UserTransform; }
      set { _UserTransform = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"anicurveID", DataFormat = DataFormat.TwosComplement)]
    public uint anicurveID
    {
      get { return _anicurveID; }
      set { _anicurveID = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
