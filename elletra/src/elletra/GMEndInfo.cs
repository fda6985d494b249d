/*
 * End-of-match information sent as one message: home and away guild names with optional image
 * versions, an end time, a list of GMEndInfos entries, a room index, an optional retained score
 * and a GM_RESULT_TYPE code. Required fields are always written. The three optional uint fields
 * live in nullable backing fields, so an absent field can be told apart from zero. Each optional
 * field has a Specified flag plus ShouldSerialize and Reset methods that protobuf-net calls by
 * name, so setting the value or the flag decides whether the field goes on the wire.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace elletra
{
    /// <summary>終了情報</summary>
    [global::System.Serializable, ProtoContract(Name=@"GMEndInfo")]
    public class GMEndInfo : IExtensible
    {
        private bool _isFirstInformation;
        private string _HomeGuildName;
        /// <summary>
        /// Null means the field is absent; the public property hides this by reading as 0.
        /// </summary>
        private uint? _HomeGuildImageVersion;
        private string _AwayGuildName;
        private uint? _AwayGuildImageVersion;
        private ulong _endTime;
        private uint _myRoomIndex;
        private uint? _retainScore;
        private GM_RESULT_TYPE _GM_RESULT_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"isFirstInformation", DataFormat = DataFormat.Default)]
        public bool isFirstInformation
        {
            get { return _isFirstInformation; }
            set { _isFirstInformation = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"HomeGuildName", DataFormat = DataFormat.Default)]
        public string HomeGuildName
        {
            get { return _HomeGuildName; }
            set { _HomeGuildName = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"HomeGuildImageVersion", DataFormat = DataFormat.TwosComplement)]
        public uint HomeGuildImageVersion
        {
            // Reads 0 when absent, so a caller must check HomeGuildImageVersionSpecified to tell
            // an absent field from a real 0.
            get { return _HomeGuildImageVersion ?? default(uint); }
            set { _HomeGuildImageVersion = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property
        /// grids, so only the value property shows there.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool HomeGuildImageVersionSpecified
        {
            get { return _HomeGuildImageVersion != null; }
            // Acts only when the requested state differs from the current one. Example: on a fresh
            // instance, setting true stores 0 and makes the field present, so a 0 is written;
            // setting false afterwards drops it back to null.
            set { if (value == (_HomeGuildImageVersion == null)) _HomeGuildImageVersion = value ? this.HomeGuildImageVersion : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net writes field 3 only when this returns true, and calls Reset to clear it
        /// back to absent.
        /// </summary>
        private bool ShouldSerializeHomeGuildImageVersion() { return HomeGuildImageVersionSpecified; }
        private void ResetHomeGuildImageVersion() { HomeGuildImageVersionSpecified = false; }

        [ProtoMember(4, IsRequired = true, Name=@"AwayGuildName", DataFormat = DataFormat.Default)]
        public string AwayGuildName
        {
            get { return _AwayGuildName; }
            set { _AwayGuildName = value; }
        }
        [ProtoMember(5, IsRequired = false, Name=@"AwayGuildImageVersion", DataFormat = DataFormat.TwosComplement)]
        public uint AwayGuildImageVersion
        {
            get { return _AwayGuildImageVersion ?? default(uint); }
            // Reads 0 when absent; any assignment, even 0, makes the field present and written.
            set { _AwayGuildImageVersion = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool AwayGuildImageVersionSpecified
        {
            get { return _AwayGuildImageVersion != null; }
            // Same rule as the home version: the value changes only when the flag actually flips.
            set { if (value == (_AwayGuildImageVersion == null)) _AwayGuildImageVersion = value ? this.AwayGuildImageVersion : (uint?)null; }
        }
        private bool ShouldSerializeAwayGuildImageVersion() { return AwayGuildImageVersionSpecified; }
        private void ResetAwayGuildImageVersion() { AwayGuildImageVersionSpecified = false; }

        /// <summary>
        /// Stored as an unsigned 64-bit value and written as a varint; this class puts no range on
        /// it.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
        public ulong endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// Filled with Add by the sender and appended to by the deserializer; it is never null, and
        /// an empty list writes nothing for field 7.
        /// </summary>
        private readonly List<elletra.GMEndInfos> _GMEndInfos = new List<elletra.GMEndInfos>();
        [ProtoMember(7, Name=@"GMEndInfos", DataFormat = DataFormat.Default)]
        public List<elletra.GMEndInfos> GMEndInfos
        {
            get { return _GMEndInfos; }
        }
        /// <summary>
        /// Required, so an index of 0 is still written rather than left out.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"myRoomIndex", DataFormat = DataFormat.TwosComplement)]
        public uint myRoomIndex
        {
            get { return _myRoomIndex; }
            set { _myRoomIndex = value; }
        }
        [ProtoMember(9, IsRequired = false, Name=@"retainScore", DataFormat = DataFormat.TwosComplement)]
        public uint retainScore
        {
            get { return _retainScore ?? default(uint); }
            // Assigning any value makes the score present. Example: retainScore = 0 turns
            // retainScoreSpecified true and a 0 is sent, while leaving it untouched sends no field
            // 9.
            set { _retainScore = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool retainScoreSpecified
        {
            get { return _retainScore != null; }
            set { if (value == (_retainScore == null)) _retainScore = value ? this.retainScore : (uint?)null; }
        }
        private bool ShouldSerializeretainScore() { return retainScoreSpecified; }
        private void ResetretainScore() { retainScoreSpecified = false; }

        [ProtoMember(10, IsRequired = true, Name=@"GM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
        public GM_RESULT_TYPE GM_RESULT_TYPE
        {
            get { return _GM_RESULT_TYPE; }
            set { _GM_RESULT_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
