/*
 * Reply to IMSearchingCancelReq, holding one IM_SEARCHING_CANCEL_RESULT_TYPE code in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"IMSearchingCancelRes")]
    public class IMSearchingCancelRes : IExtensible
    {
        private IM_SEARCHING_CANCEL_RESULT_TYPE _IM_SEARCHING_CANCEL_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"IM_SEARCHING_CANCEL_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public IM_SEARCHING_CANCEL_RESULT_TYPE IM_SEARCHING_CANCEL_RESULT_TYPE
        {
            get { return _IM_SEARCHING_CANCEL_RESULT_TYPE; }
            set { _IM_SEARCHING_CANCEL_RESULT_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
