/*
 * Reply to a user-info request, holding one GM_RESULT_TYPE code in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"GMUserInfoRes")]
    public class GMUserInfoRes : IExtensible
    {
        private GM_RESULT_TYPE _GM_RESULT_TYPE;
        /// <summary>
        /// IsRequired has the code written even when it is the enum's default member, encoded as a
        /// varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"GM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public GM_RESULT_TYPE GM_RESULT_TYPE
        {
            get { return _GM_RESULT_TYPE; }
            set { _GM_RESULT_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
