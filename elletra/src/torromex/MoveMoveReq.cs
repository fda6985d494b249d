/*
 * The moving player's transform in field 1, sent while it moves.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"MoveMoveReq")]
  public class MoveMoveReq : IExtensible
  {
    private torromex.UserTransform _UserTransform;

    private IExtension extensionObject;

    public MoveMoveReq() { }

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
