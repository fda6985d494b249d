/*
 * Notice of how many players wait in the individual-match queue (field 1).
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"IMUserCountInfo")]
    public class IMUserCountInfo : IExtensible
    {
        private uint _userCount;
        [ProtoMember(1, IsRequired = true, Name=@"userCount", DataFormat = DataFormat.TwosComplement)]
        public uint userCount
        {
            get { return _userCount; }
            set { _userCount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
