/*
 * Reply to an info request, holding one GTM_RESULT_TYPE code in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"GTMInfoRes")]
    public class GTMInfoRes : IExtensible
    {
        private GTM_RESULT_TYPE _GTM_RESULT_TYPE;
        /// <summary>
        /// IsRequired has the code written even when it is the enum's default member, encoded as a
        /// varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"GTM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public GTM_RESULT_TYPE GTM_RESULT_TYPE
        {
            get { return _GTM_RESULT_TYPE; }
            set { _GTM_RESULT_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
