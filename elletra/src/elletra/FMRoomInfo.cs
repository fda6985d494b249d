/*
 * Notice of a changed room member, sent as a list of RoomUsers in repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMRoomInfo")]
    public class FMRoomInfo : IExtensible
    {
        private readonly List<elletra.RoomUsers> _RoomUsers = new List<elletra.RoomUsers>();
        [ProtoMember(1, Name=@"RoomUsers", DataFormat = DataFormat.Default)]
        public List<elletra.RoomUsers> RoomUsers
        {
            get { return _RoomUsers; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
