/*
 * Carries one FM_INVITE_DENIED_RESULT_TYPE code in field 1 and keeps any unknown fields read from
 * the wire, so they survive a read and re-write.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMInviteDeniedRes")]
    public class FMInviteDeniedRes : IExtensible
    {
        private FM_INVITE_DENIED_RESULT_TYPE _FM_INVITE_DENIED_RESULT_TYPE;
        /// <summary>
        /// IsRequired makes protobuf-net write the code even when it holds the enum's default
        /// member.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"FM_INVITE_DENIED_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public FM_INVITE_DENIED_RESULT_TYPE FM_INVITE_DENIED_RESULT_TYPE
        {
            get { return _FM_INVITE_DENIED_RESULT_TYPE; }
            set { _FM_INVITE_DENIED_RESULT_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
