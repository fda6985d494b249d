/*
 * Request that sends a list of RoomSlot entries as repeated field 1, plus any unknown wire fields
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    /// <summary>ルームスロット情報造送信要求</summary>
    [global::System.Serializable, ProtoContract(Name=@"GTMSetRoomSlotReq")]
    public class GTMSetRoomSlotReq : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Created once with no setter, so senders fill it with Add and the deserializer appends
        /// into it; it is never null, and an empty list puts nothing on the wire.
        /// </summary>
        private readonly List<elletra.RoomSlot> _RoomSlot = new List<elletra.RoomSlot>();
        [ProtoMember(1, Name=@"RoomSlot", DataFormat = DataFormat.Default)]
        public List<elletra.RoomSlot> RoomSlot
        {
            get { return _RoomSlot; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
