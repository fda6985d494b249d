/*
 * Match-end request that names the match only by its ID string in required field 1; unknown wire
 * fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>試合終了要求</summary>
    [global::System.Serializable, ProtoContract(Name=@"GMEndReq")]
    public class GMEndReq : IExtensible
    {
        private string _MatchID;
        /// <summary>
        /// The ID is stored as given, with no check for null or empty here.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"MatchID", DataFormat = DataFormat.Default)]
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
