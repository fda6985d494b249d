/*
 * Sets the sender's ready flag in the room (field 1).
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMReadyReq")]
    public class FMReadyReq : IExtensible
    {
        private bool _readyStatus;
        [ProtoMember(1, IsRequired = true, Name=@"readyStatus", DataFormat = DataFormat.Default)]
        public bool readyStatus
        {
            get { return _readyStatus; }
            set { _readyStatus = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
