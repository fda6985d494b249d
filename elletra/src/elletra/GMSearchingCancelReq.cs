/*
 * Empty search-cancel request: sending it is the whole request, and unknown wire fields are kept
 * in the extension object.
 */
using System;
using ProtoBuf;

namespace elletra
{
    /// <summary>検索キャンセル要求</summary>
    [global::System.Serializable, ProtoContract(Name=@"GMSearchingCancelReq")]
    public class GMSearchingCancelReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
