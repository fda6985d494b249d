/*
 * Reply to a room-slot request, holding one GM_RESULT_TYPE code in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>ルームスロット情報造送信結果</summary>
    [global::System.Serializable, ProtoContract(Name=@"GMSetRoomSlotRes")]
    public class GMSetRoomSlotRes : IExtensible
    {
        private GM_RESULT_TYPE _GM_RESULT_TYPE;
        /// <summary>
        /// TwosComplement writes the enum's integer value as a varint, and IsRequired has it
        /// written even for the default member.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"GM_RESULT_TYPE", DataFormat = DataFormat.TwosComplement)]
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
