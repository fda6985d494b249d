/*
 * One channel of a server: its index and how many members are in it now; FMChannelInfoRes
 * carries a list of these.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"ChannelInfos")]
    public class ChannelInfos : IExtensible
    {
        private uint _ChannelIndex;
        [ProtoMember(1, IsRequired = true, Name=@"ChannelIndex", DataFormat = DataFormat.TwosComplement)]
        public uint ChannelIndex
        {
            get { return _ChannelIndex; }
            set { _ChannelIndex = value; }
        }
        private uint _currentMember;
        [ProtoMember(2, IsRequired = true, Name=@"currentMember", DataFormat = DataFormat.TwosComplement)]
        public uint currentMember
        {
            get { return _currentMember; }
            set { _currentMember = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
