/*
 * One entry pairing a GM_MATCH_STATUS with a GM_MATCH_RESULT, written as varints in fields 1 and
 * 2; GMEndInfo carries a list of these entries.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>終了情報</summary>
    [global::System.Serializable, ProtoContract(Name=@"GMEndInfos")]
    public class GMEndInfos : IExtensible
    {
        private GM_MATCH_STATUS _GM_MATCH_STATUS;
        private GM_MATCH_RESULT _GM_MATCH_RESULT;
        /// <summary>
        /// Both fields are required, so both are written even when they hold their enum's default
        /// member, and the entry never drops one of the pair.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"GM_MATCH_STATUS", DataFormat = DataFormat.TwosComplement)]
        public GM_MATCH_STATUS GM_MATCH_STATUS
        {
            get { return _GM_MATCH_STATUS; }
            set { _GM_MATCH_STATUS = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"GM_MATCH_RESULT", DataFormat = DataFormat.TwosComplement)]
        public GM_MATCH_RESULT GM_MATCH_RESULT
        {
            get { return _GM_MATCH_RESULT; }
            set { _GM_MATCH_RESULT = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
