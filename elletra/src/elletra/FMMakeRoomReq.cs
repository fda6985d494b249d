/*
 * Empty request to open a friendly-match room; sending it is the whole request.
 */
using System;
using ProtoBuf;

namespace elletra
{
    [global::System.Serializable, ProtoContract(Name=@"FMMakeRoomReq")]
    public class FMMakeRoomReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
