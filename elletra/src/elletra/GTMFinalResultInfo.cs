/*
 * Final-result message that pairs the isMyTeamRetainMatch flag in field 1 with a GTM_RESULT_TYPE
 * code in field 2.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>終了情報</summary>
    [global::System.Serializable, ProtoContract(Name=@"GTMFinalResultInfo")]
    public class GTMFinalResultInfo : IExtensible
    {
        private bool _isMyTeamRetainMatch;
        private GTM_RESULT_TYPE _GTM_RESULT_TYPE;
        /// <summary>
        /// Required, so false is still written rather than left out, and a reader always gets both
        /// the flag and the code.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"isMyTeamRetainMatch", DataFormat = DataFormat.Default)]
        public bool isMyTeamRetainMatch
        {
            get { return _isMyTeamRetainMatch; }
            set { _isMyTeamRetainMatch = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"GTM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public GTM_RESULT_TYPE GTM_RESULT_TYPE
        {
            get { return _GTM_RESULT_TYPE; }
            set { _GTM_RESULT_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
