/*
 * Invites the player whose id is in field 1 into the sender's room.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMRoomInviteReq")]
    public class FMRoomInviteReq : IExtensible
    {
        private uint _pid;
        [ProtoMember(1, IsRequired = true, Name=@"pid", DataFormat = DataFormat.TwosComplement)]
        public uint pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
