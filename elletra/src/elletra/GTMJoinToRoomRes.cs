/*
 * Reply to a room join, with a GTM_RESULT_TYPE code in field 1 and a match ID string in field 2;
 * both are required, so both are written even at their default values.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>進入結果</summary>
    [global::System.Serializable, ProtoContract(Name=@"GTMJoinToRoomRes")]
    public class GTMJoinToRoomRes : IExtensible
    {
        private GTM_RESULT_TYPE _GTM_RESULT_TYPE;
        private string _MatchID;
        [ProtoMember(1, IsRequired = true, Name=@"GTM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public GTM_RESULT_TYPE GTM_RESULT_TYPE
        {
            get { return _GTM_RESULT_TYPE; }
            set { _GTM_RESULT_TYPE = value; }
        }
        /// <summary>
        /// The setter stores the string as given, with no check for null or empty, and it goes on
        /// the wire length-prefixed.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"MatchID", DataFormat = DataFormat.Default)]
        public string MatchID
        {
            get { return _MatchID; }
            set { _MatchID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
