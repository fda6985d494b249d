/*
 * Tells the server the player with this id (field 2) has finished the match.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"EndReq")]
  public class EndReq : IExtensible
  {
    private uint _id;

    private IExtension extensionObject;

    public EndReq() { }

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
