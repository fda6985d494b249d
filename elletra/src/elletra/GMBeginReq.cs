/*
 * Empty match-start request: sending it is the whole request, and unknown wire fields are kept in
 * the extension object.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>試合開始要求</summary>
    [global::System.Serializable, ProtoContract(Name=@"GMBeginReq")]
    public class GMBeginReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
