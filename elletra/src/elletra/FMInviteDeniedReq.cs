/*
 * Turns the refusal of room invites on or off (field 1).
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMInviteDeniedReq")]
    public class FMInviteDeniedReq : IExtensible
    {
        private bool _isInviteDenied;
        [ProtoMember(1, IsRequired = true, Name=@"isInviteDenied", DataFormat = DataFormat.Default)]
        public bool isInviteDenied
        {
            get { return _isInviteDenied; }
            set { _isInviteDenied = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
