/*
 * Answer to a room invite: true to join, false to refuse (field 1).
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMRoomInviteAnswerReq")]
    public class FMRoomInviteAnswerReq : IExtensible
    {
        private bool _isAgreed;
        [ProtoMember(1, IsRequired = true, Name=@"isAgreed", DataFormat = DataFormat.Default)]
        public bool isAgreed
        {
            get { return _isAgreed; }
            set { _isAgreed = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
