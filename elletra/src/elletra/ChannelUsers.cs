/*
 * One user seen in a PvP channel: id, name, level, job, guild and guild mark version, with
 * the user's channel status (field 7) and invite status (field 8).
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"ChannelUsers")]
    public class ChannelUsers : IExtensible
    {
        private uint _pid;
        [ProtoMember(1, IsRequired = true, Name=@"pid", DataFormat = DataFormat.TwosComplement)]
        public uint pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private uint _level;
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private uint _jobCode;
        [ProtoMember(4, IsRequired = true, Name=@"jobCode", DataFormat = DataFormat.TwosComplement)]
        public uint jobCode
        {
            get { return _jobCode; }
            set { _jobCode = value; }
        }
        private uint _guildID;
        [ProtoMember(5, IsRequired = true, Name=@"guildID", DataFormat = DataFormat.TwosComplement)]
        public uint guildID
        {
            get { return _guildID; }
            set { _guildID = value; }
        }
        private uint _guildMarkVersion;
        [ProtoMember(6, IsRequired = true, Name=@"guildMarkVersion", DataFormat = DataFormat.TwosComplement)]
        public uint guildMarkVersion
        {
            get { return _guildMarkVersion; }
            set { _guildMarkVersion = value; }
        }
        private CHANNEL_USER_STATUS _CHANNEL_USER_STATUS;
        [ProtoMember(7, IsRequired = true, Name=@"CHANNEL_USER_STATUS", DataFormat = DataFormat.TwosComplement)]
        public CHANNEL_USER_STATUS CHANNEL_USER_STATUS
        {
            get { return _CHANNEL_USER_STATUS; }
            set { _CHANNEL_USER_STATUS = value; }
        }
        private CHANNEL_USER_INVITE_STATUS _CHANNEL_USER_INVITE_STATUS;
        [ProtoMember(8, IsRequired = true, Name=@"CHANNEL_USER_INVITE_STATUS", DataFormat = DataFormat.TwosComplement)]
        public CHANNEL_USER_INVITE_STATUS CHANNEL_USER_INVITE_STATUS
        {
            get { return _CHANNEL_USER_INVITE_STATUS; }
            set { _CHANNEL_USER_INVITE_STATUS = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
