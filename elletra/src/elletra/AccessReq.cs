/*
 * Chat/lobby server login: the ACCESS_TYPE in field 1, the login token and the account sid
 * as strings in fields 2 and 3.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"AccessReq")]
    public class AccessReq : IExtensible
    {
        private ACCESS_TYPE _ACCESS_TYPE;
        [ProtoMember(1, IsRequired = true, Name=@"ACCESS_TYPE", DataFormat = DataFormat.TwosComplement)]
        public ACCESS_TYPE ACCESS_TYPE
        {
            get { return _ACCESS_TYPE; }
            set { _ACCESS_TYPE = value; }
        }
        private string _token;
        [ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private string _sid;
        [ProtoMember(3, IsRequired = true, Name=@"sid", DataFormat = DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
