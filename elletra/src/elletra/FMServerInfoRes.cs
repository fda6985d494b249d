/*
 * Reply to FMServerInfoReq: an FM_RESULT_TYPE code in field 1 and the servers with their
 * load as repeated field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMServerInfoRes")]
    public class FMServerInfoRes : IExtensible
    {
        private FM_RESULT_TYPE _FM_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"FM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public FM_RESULT_TYPE FM_RESULT_TYPE
        {
            get { return _FM_RESULT_TYPE; }
            set { _FM_RESULT_TYPE = value; }
        }
        private readonly List<elletra.ServerInfos> _ServerInfos = new List<elletra.ServerInfos>();
        [ProtoMember(2, Name=@"ServerInfos", DataFormat = DataFormat.Default)]
        public List<elletra.ServerInfos> ServerInfos
        {
            get { return _ServerInfos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
