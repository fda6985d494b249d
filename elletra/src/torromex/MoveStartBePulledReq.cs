/*
 * The player starts a move in which it is pulled; its transform is in field 1.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"MoveStartBePulledReq")]
  public class MoveStartBePulledReq : IExtensible
  {
    private torromex.UserTransform _UserTransform;

    private IExtension extensionObject;

    public MoveStartBePulledReq() { }

    [ProtoMember(1, IsRequired = true, Name = @"UserTransform", DataFormat = DataFormat.Default)]
    public torromex.UserTransform UserTransform
    {
      get { return _UserTransform; }
      set { _UserTransform = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
