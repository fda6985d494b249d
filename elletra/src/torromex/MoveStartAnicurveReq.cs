/*
 * The player starts a move in which it moves along an animation curve; its transform is in field 1.
 * The animation curve used is in field 2.
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"MoveStartAnicurveReq")]
  public class MoveStartAnicurveReq : IExtensible
  {
    private torromex.UserTransform _UserTransform;

    private uint _anicurveID;

    private IExtension extensionObject;

    public MoveStartAnicurveReq() { }

    [ProtoMember(1, IsRequired = true, Name = @"UserTransform", DataFormat = DataFormat.Default)]
    public torromex.UserTransform UserTransform
    {
      get { return _UserTransform; }
      set { _UserTransform = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"anicurveID", DataFormat = DataFormat.TwosComplement)]
    public uint anicurveID
    {
      get { return _anicurveID; }
      set { _anicurveID = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
