/*
 * Notice to the room of moved slots, sent as a list of RoomSlot entries in repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMSetRoomSlotInfo")]
    public class FMSetRoomSlotInfo : IExtensible
    {
        private readonly List<elletra.RoomSlot> _RoomSlot = new List<elletra.RoomSlot>();
        [ProtoMember(1, Name=@"RoomSlot", DataFormat = DataFormat.Default)]
        public List<elletra.RoomSlot> RoomSlot
        {
            get { return _RoomSlot; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
