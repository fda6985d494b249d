/*
 * Reply to FMReadyReq: an FM_RESULT_TYPE code in field 1 and the ready flag now in force in
 * field 2.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMReadyRes")]
    public class FMReadyRes : IExtensible
    {
        private FM_RESULT_TYPE _FM_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"FM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public FM_RESULT_TYPE FM_RESULT_TYPE
        {
            get { return _FM_RESULT_TYPE; }
            set { _FM_RESULT_TYPE = value; }
        }
        private bool _readyStatus;
        [ProtoMember(2, IsRequired = true, Name=@"readyStatus", DataFormat = DataFormat.Default)]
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
