/*
 * Reply to the chat-mode access: an ACCESS_RESULT_TYPE code, the chat channels as repeated
 * field 2, then the channel and server the player was put in.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"ChatXXRes")]
    public class ChatXXRes : IExtensible
    {
        private ACCESS_RESULT_TYPE _ACCESS_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"ACCESS_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public ACCESS_RESULT_TYPE ACCESS_RESULT_TYPE
        {
            get { return _ACCESS_RESULT_TYPE; }
            set { _ACCESS_RESULT_TYPE = value; }
        }
        private readonly List<elletra.ChattingChannelInfo> _ChattingChannelInfo = new List<elletra.ChattingChannelInfo>();
        [ProtoMember(2, Name=@"ChattingChannelInfo", DataFormat = DataFormat.Default)]
        public List<elletra.ChattingChannelInfo> ChattingChannelInfo
        {
            get { return _ChattingChannelInfo; }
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
