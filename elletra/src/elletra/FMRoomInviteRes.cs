/*
 * Reply to FMRoomInviteReq, holding one FM_RESULT_TYPE code in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMRoomInviteRes")]
    public class FMRoomInviteRes : IExtensible
    {
        private FM_RESULT_TYPE _FM_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"FM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public FM_RESULT_TYPE FM_RESULT_TYPE
        {
            get { return _FM_RESULT_TYPE; }
            set { _FM_RESULT_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
