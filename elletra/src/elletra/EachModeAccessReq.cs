/*
 * Asks to enter one PvP mode (or the chat); the mode is the ACCESS_TYPE in field 1.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"EachModeAccessReq")]
    public class EachModeAccessReq : IExtensible
    {
        private ACCESS_TYPE _ACCESS_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"ACCESS_TYPE", DataFormat = DataFormat.TwosComplement)]
        public ACCESS_TYPE ACCESS_TYPE
        {
            get { return _ACCESS_TYPE; }
            set { _ACCESS_TYPE = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
