/*
 * Describes one player for a match: slot index, job code, level, name, UID, one armor item ID, one
 * weapon item ID and a list of skill IDs. Every scalar field is required and is written even at
 * zero, false or its default. The skill list is a repeated field and may be empty. BeginInfo
 * carries one of these for each player alongside the connection details.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace elletra
{
    /// <summary>ユーザー情報</summary>
    [global::System.Serializable, ProtoContract(Name=@"PvPUserInfos")]
    public class PvPUserInfos : IExtensible
    {
        private uint _ArmorItemIDs;
        private uint _slotIndex;
        private uint _jobCode;
        private uint _level;
        private string _name;
        private uint _WeaponItemIDs;
        private readonly List<uint> _SkillIDs = new List<uint>();
        private string _UID;
        /// <summary>
        /// Holds one uint, written as a varint in field 1; WeaponItemIDs in field 6 has the same
        /// shape.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ArmorItemIDs", DataFormat = DataFormat.TwosComplement)]
        public uint ArmorItemIDs
        {
            get { return _ArmorItemIDs; }
            set { _ArmorItemIDs = value; }
        }
        /// <summary>
        /// Required, so slot 0 is still written; this class does not check the index against any
        /// slot count.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"slotIndex", DataFormat = DataFormat.TwosComplement)]
        public uint slotIndex
        {
            get { return _slotIndex; }
            set { _slotIndex = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"jobCode", DataFormat = DataFormat.TwosComplement)]
        public uint jobCode
        {
            get { return _jobCode; }
            set { _jobCode = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"WeaponItemIDs", DataFormat = DataFormat.TwosComplement)]
        public uint WeaponItemIDs
        {
            get { return _WeaponItemIDs; }
            set { _WeaponItemIDs = value; }
        }
        /// <summary>
        /// Not marked packed, so each ID is written as its own field-7 entry. The list keeps its
        /// order on the wire and does not remove duplicates, and it is never null because it has no
        /// setter.
        /// </summary>
        [ProtoMember(7, Name=@"SkillIDs", DataFormat = DataFormat.TwosComplement)]
        public List<uint> SkillIDs
        {
            get { return _SkillIDs; }
        }
        /// <summary>
        /// A string, not a number, stored as given with no check for null or empty.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"UID", DataFormat = DataFormat.Default)]
        public string UID
        {
            get { return _UID; }
            set { _UID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
