/*
 * Asks for the channels of one server, named by its index in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMChannelInfoReq")]
    public class FMChannelInfoReq : IExtensible
    {
        private uint _serverIndex;
        [ProtoMember(1, IsRequired = true, Name=@"serverIndex", DataFormat = DataFormat.TwosComplement)]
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
