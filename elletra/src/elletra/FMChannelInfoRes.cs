/*
 * Reply to FMChannelInfoReq: an FM_RESULT_TYPE code, the member limit of a channel, and the
 * channels as repeated field 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMChannelInfoRes")]
    public class FMChannelInfoRes : IExtensible
    {
        private FM_RESULT_TYPE _FM_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"FM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public FM_RESULT_TYPE FM_RESULT_TYPE
        {
            get { return _FM_RESULT_TYPE; }
            set { _FM_RESULT_TYPE = value; }
        }
        private uint _maxMember;
        [ProtoMember(2, IsRequired = true, Name=@"maxMember", DataFormat = DataFormat.TwosComplement)]
        public uint maxMember
        {
            get { return _maxMember; }
            set { _maxMember = value; }
        }
        private readonly List<elletra.ChannelInfos> _channelInfos = new List<elletra.ChannelInfos>();
        [ProtoMember(3, Name=@"channelInfos", DataFormat = DataFormat.Default)]
        public List<elletra.ChannelInfos> channelInfos
        {
            get { return _channelInfos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
