/*
 * Reply to FMRoomInviteAnswerReq: an FM_RESULT_TYPE code, then the members of the room joined as
 * repeated field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMRoomInviteAnswerRes")]
    public class FMRoomInviteAnswerRes : IExtensible
    {
        private FM_RESULT_TYPE _FM_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"FM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public FM_RESULT_TYPE FM_RESULT_TYPE
        {
            get { return _FM_RESULT_TYPE; }
            set { _FM_RESULT_TYPE = value; }
        }
        private readonly List<elletra.RoomUsers> _RoomUsers = new List<elletra.RoomUsers>();
        [ProtoMember(2, Name=@"RoomUsers", DataFormat = DataFormat.Default)]
        public List<elletra.RoomUsers> RoomUsers
        {
            get { return _RoomUsers; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
