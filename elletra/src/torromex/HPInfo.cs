/*
 * The hit points of the player in one slot (fields 1 and 2).
 */
using System;
using ProtoBuf;

namespace torromex
{
  [Serializable, ProtoContract(Name = @"HPInfo")]
  public class HPInfo : IExtensible
  {
    private uint _slotIndex;

    private uint _hp;

    private IExtension extensionObject;

    public HPInfo() { }

    [ProtoMember(1, IsRequired = true, Name = @"slotIndex", DataFormat = DataFormat.TwosComplement)]
    public uint slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
