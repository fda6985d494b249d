/*
 * Notice of changed channel users, sent as a list of ChannelUsers in repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMChannelInfo")]
    public class FMChannelInfo : IExtensible
    {
        private readonly List<elletra.ChannelUsers> _ChannelUsers = new List<elletra.ChannelUsers>();
        [ProtoMember(1, Name=@"ChannelUsers", DataFormat = DataFormat.Default)]
        public List<elletra.ChannelUsers> ChannelUsers
        {
            get { return _ChannelUsers; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
