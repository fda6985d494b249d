/*
 * Relays that the object with this id (field 2) stopped at once, stamped with the server time
 * in field 1.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"MoveStopRightNowInfo")]
  public class MoveStopRightNowInfo : IExtensible
  {
    private ulong _time;

    private uint _id;

    private IExtension extensionObject;

    public MoveStopRightNowInfo() { }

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

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
