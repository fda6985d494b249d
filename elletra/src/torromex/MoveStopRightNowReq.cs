/*
 * Stops the object with this id (field 2) where it is, at once.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"MoveStopRightNowReq")]
  public class MoveStopRightNowReq : IExtensible
  {
    private uint _id;

    private IExtension extensionObject;

    public MoveStopRightNowReq() { }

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
