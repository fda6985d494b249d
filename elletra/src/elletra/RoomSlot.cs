/*
 * One slot move in a room: from slot index (field 1) to slot index (field 2).
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"RoomSlot")]
    public class RoomSlot : IExtensible
    {
        private uint _fromIndex;
        [ProtoMember(1, IsRequired = true, Name=@"fromIndex", DataFormat = DataFormat.TwosComplement)]
        public uint fromIndex
        {
            get { return _fromIndex; }
            set { _fromIndex = value; }
        }
        private uint _toIndex;
        [ProtoMember(2, IsRequired = true, Name=@"toIndex", DataFormat = DataFormat.TwosComplement)]
        public uint toIndex
        {
            get { return _toIndex; }
            set { _toIndex = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
