/*
 * One friendly-match server: its index and how busy it is; FMServerInfoRes carries a list of
 * these.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"ServerInfos")]
    public class ServerInfos : IExtensible
    {
        private uint _serverIndex;
        [ProtoMember(1, IsRequired = true, Name=@"serverIndex", DataFormat = DataFormat.TwosComplement)]
        public uint serverIndex
        {
            get { return _serverIndex; }
            set { _serverIndex = value; }
        }
        private UserComplexity _userComplexity;
        [ProtoMember(2, IsRequired = true, Name=@"userComplexity", DataFormat = DataFormat.TwosComplement)]
        public UserComplexity userComplexity
        {
            get { return _userComplexity; }
            set { _userComplexity = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
