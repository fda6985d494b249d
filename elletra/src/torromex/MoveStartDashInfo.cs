/*
 * Relays to the other players that the player with this id dashes from the transform in
 * field 3, stamped with the server time in field 1.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"MoveStartDashInfo")]
  public class MoveStartDashInfo : IExtensible
  {
    private ulong _time;

    private uint _id;

    private torromex.UserTransform _UserTransform;

    private IExtension extensionObject;

    public MoveStartDashInfo() { }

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

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
