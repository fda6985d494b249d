/*
 * The room master removes the player whose id is in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMRoomKickReq")]
    public class FMRoomKickReq : IExtensible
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
