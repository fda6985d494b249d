/*
 * Reply to AccessReq: an ACCESS_RESULT_TYPE code in field 1 and the player id the server
 * assigned in field 2.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"AccessRes")]
    public class AccessRes : IExtensible
    {
        private ACCESS_RESULT_TYPE _ACCESS_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"ACCESS_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public ACCESS_RESULT_TYPE ACCESS_RESULT_TYPE
        {
            get { return _ACCESS_RESULT_TYPE; }
            set { _ACCESS_RESULT_TYPE = value; }
        }
        private uint _pid;
        [ProtoMember(2, IsRequired = true, Name=@"pid", DataFormat = DataFormat.TwosComplement)]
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
