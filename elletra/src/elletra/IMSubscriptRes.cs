/*
 * Reply to IMSubscriptReq: an IM_SUBSCRIT_RESULT_TYPE code, then the players now waiting and
 * the most that can wait.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"IMSubscriptRes")]
    public class IMSubscriptRes : IExtensible
    {
        private IM_SUBSCRIT_RESULT_TYPE _IM_SUBSCRIT_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"IM_SUBSCRIT_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public IM_SUBSCRIT_RESULT_TYPE IM_SUBSCRIT_RESULT_TYPE
        {
            get { return _IM_SUBSCRIT_RESULT_TYPE; }
            set { _IM_SUBSCRIT_RESULT_TYPE = value; }
        }
        private uint _currentMember;
        [ProtoMember(2, IsRequired = true, Name=@"currentMember", DataFormat = DataFormat.TwosComplement)]
        public uint currentMember
        {
            get { return _currentMember; }
            set { _currentMember = value; }
        }
        private uint _maxMember;
        [ProtoMember(3, IsRequired = true, Name=@"maxMember", DataFormat = DataFormat.TwosComplement)]
        public uint maxMember
        {
            get { return _maxMember; }
            set { _maxMember = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
