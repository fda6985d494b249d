/*
 * Connection details handed to a client before a match: an ACCESS_TYPE, the match ID, the versus
 * server's IP text and port, a token, and one PvPUserInfos entry per player. All scalar fields are
 * required and are written even at their defaults. The player list is repeated field 6, filled
 * with Add, and may be empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    /// <summary>接続情報</summary>
    [global::System.Serializable, ProtoContract(Name=@"BeginInfo")]
    public class BeginInfo : IExtensible
    {
        private ACCESS_TYPE _ACCESS_TYPE;
        private string _matchID;
        /// <summary>
        /// Kept as text and not parsed or checked as an address in this class.
        /// </summary>
        private string _pvpServerIP;
        /// <summary>
        /// Carried as a uint with no range check here, written as a varint.
        /// </summary>
        private uint _pvpServerPort;
        /// <summary>
        /// Passed through as a string; this class neither checks nor interprets it.
        /// </summary>
        private string _token;
        /// <summary>
        /// Read-only list that is never null; the deserializer appends each received entry, keeping
        /// their order.
        /// </summary>
        private readonly List<elletra.PvPUserInfos> _PvPUserInfos = new List<elletra.PvPUserInfos>();
        [ProtoMember(1, IsRequired = true, Name=@"ACCESS_TYPE", DataFormat = DataFormat.TwosComplement)]
        public ACCESS_TYPE ACCESS_TYPE
        {
            get { return _ACCESS_TYPE; }
            set { _ACCESS_TYPE = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"matchID", DataFormat = DataFormat.Default)]
        public string matchID
        {
            get { return _matchID; }
            set { _matchID = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"pvpServerIP", DataFormat = DataFormat.Default)]
        public string pvpServerIP
        {
            get { return _pvpServerIP; }
            set { _pvpServerIP = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"pvpServerPort", DataFormat = DataFormat.TwosComplement)]
        public uint pvpServerPort
        {
            get { return _pvpServerPort; }
            set { _pvpServerPort = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        [ProtoMember(6, Name=@"PvPUserInfos", DataFormat = DataFormat.Default)]
        public List<elletra.PvPUserInfos> PvPUserInfos
        {
            get { return _PvPUserInfos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
