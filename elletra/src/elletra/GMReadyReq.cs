/*
 * Empty readiness request: sending it is the whole request, and unknown wire fields are kept in
 * the extension object.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>準備完了要求</summary>
    [global::System.Serializable, ProtoContract(Name=@"GMReadyReq")]
    public class GMReadyReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
