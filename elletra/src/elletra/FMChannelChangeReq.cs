/*
 * Asks to move to another channel: the server index in field 1 and the channel index in field 2.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMChannelChangeReq")]
    public class FMChannelChangeReq : IExtensible
    {
        private uint _serverIndex;
        [ProtoMember(1, IsRequired = true, Name=@"serverIndex", DataFormat = DataFormat.TwosComplement)]
        public uint serverIndex
        {
            get { return _serverIndex; }
            set { _serverIndex = value; }
        }
        private uint _ChannelIndex;
        [ProtoMember(2, IsRequired = true, Name=@"ChannelIndex", DataFormat = DataFormat.TwosComplement)]
        public uint ChannelIndex
        {
            get { return _ChannelIndex; }
            set { _ChannelIndex = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
