/*
 * Reply to EachModeAccessReq: an ACCESS_RESULT_TYPE code, the users of the channel entered as
 * repeated field 2, then that channel and its server.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"EachModeAccessRes")]
    public class EachModeAccessRes : IExtensible
    {
        private ACCESS_RESULT_TYPE _ACCESS_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"ACCESS_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public ACCESS_RESULT_TYPE ACCESS_RESULT_TYPE
        {
            get { return _ACCESS_RESULT_TYPE; }
            set { _ACCESS_RESULT_TYPE = value; }
        }
        private readonly List<elletra.ChannelUsers> _ChannelUsers = new List<elletra.ChannelUsers>();
        [ProtoMember(2, Name=@"ChannelUsers", DataFormat = DataFormat.Default)]
        public List<elletra.ChannelUsers> ChannelUsers
        {
            get { return _ChannelUsers; }
        }
        private uint _channelIndex;
        [ProtoMember(3, IsRequired = true, Name=@"channelIndex", DataFormat = DataFormat.TwosComplement)]
        public uint channelIndex
        {
            get { return _channelIndex; }
            set { _channelIndex = value; }
        }
        private uint _serverIndex;
        [ProtoMember(4, IsRequired = true, Name=@"serverIndex", DataFormat = DataFormat.TwosComplement)]
        public uint serverIndex
        {
            get { return _serverIndex; }
            set { _serverIndex = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
