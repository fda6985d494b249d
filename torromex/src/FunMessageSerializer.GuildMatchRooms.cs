public sealed partial class FunMessageSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes a GMEndReq as protobuf fields: MatchID as field 1 when it is set, then any unknown
    /// fields kept from an earlier decode. The Read method below is its inverse.
    /// </summary>
    private static void Write(elletra.GMEndReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact GMEndReq type is accepted. An instance of a derived type makes
        // ThrowUnexpectedSubtype throw, because this encoder only knows the base type's fields and
        // would silently drop any fields the derived type adds.
        if (obj.GetType() != typeof(elletra.GMEndReq))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMEndReq), obj.GetType());

        { // MatchID
            var val = obj.MatchID;
            // A null MatchID writes nothing, not even a header, so a decoder sees the field as
            // absent. An empty string is not null, so it still goes out as a present field of
            // length zero.
            if (val != null)
            {
                // Field 1 with the length-delimited wire type gives the header byte (1 << 3) | 2 =
                // 0x0A. The UTF-8 bytes of the string follow it, prefixed by their length.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        // Writes back any fields that Read could not match and stored on the object. A message
        // decoded from a peer that knows more fields can then be re-encoded without losing them.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a GMEndReq from the reader's current message or sub-item. If obj is non-null, fields
    /// are merged into that instance; if it is null, a new instance is made. A GMEndReq is always
    /// returned, even for an input with no fields.
    /// </summary>
    private static elletra.GMEndReq Read(elletra.GMEndReq obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Fields may arrive in any order or be repeated; for a repeated scalar the last
        // value wins.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created on the first field it sees, not up front. NoteObject
                    // registers it with the reader so that the reader tracks this object as the
                    // one being built.
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMEndReq(), source);
                    { // MatchID
                        var val = source.ReadString();
                        // A null from ReadString leaves any MatchID already on a passed-in
                        // instance untouched rather than clearing it.
                        if (val != null)
                            obj.MatchID = val;
                    }
                    break;
                default:
                    // Any field number other than 1 is not an error. Its raw bytes are stored on
                    // the object so that Write can emit them again.
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMEndReq(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // Covers a zero-length message, where the loop body never runs. The caller still gets a
        // fresh GMEndReq with MatchID unset rather than null.
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMEndReq(), source);
        return obj;
    }
    /// <summary>
    /// GMJoinToRoomReq declares no fields of its own. Its encoding is empty apart from any unknown
    /// fields carried over from a previous decode.
    /// </summary>
    private static void Write(elletra.GMJoinToRoomReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMJoinToRoomReq))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMJoinToRoomReq), obj.GetType());
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// With no known fields, every field read here goes to the default branch and is kept as
    /// extension data. An empty input yields a new, empty GMJoinToRoomReq.
    /// </summary>
    private static elletra.GMJoinToRoomReq Read(elletra.GMJoinToRoomReq obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMJoinToRoomReq(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMJoinToRoomReq(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a GMJoinToRoomRes: the result code as varint field 1, the optional MatchID as string
    /// field 2, then any retained unknown fields.
    /// </summary>
    private static void Write(elletra.GMJoinToRoomRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMJoinToRoomRes))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMJoinToRoomRes), obj.GetType());

        { // GM_RESULT_TYPE
            var tmp = obj.GM_RESULT_TYPE;
            // The result code is written on every call, with no skip for INIT. The header for
            // field 1 with the varint wire type is the byte 0x08.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // Each enum member is mapped explicitly to its wire number rather than cast. For
            // example, GM_FULL_IN_ROOM becomes the bytes 0x08 0x06 on the wire, and INIT becomes
            // 0x08 0x00.
            switch (tmp)
            {
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
                // A value outside the thirteen listed members, such as an integer cast to
                // GM_RESULT_TYPE, throws instead of writing an arbitrary number.
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp); break;
            }
        }
        { // MatchID
            var val = obj.MatchID;
            if (val != null)
            {
                // Field 2 with the length-delimited wire type gives the header byte 0x12. As in
                // GMEndReq, a null MatchID is left out entirely.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a GMJoinToRoomRes, merging into obj when one is passed. Field 1 sets the result
    /// code, field 2 sets MatchID, and all other fields are kept as extension data.
    /// </summary>
    private static elletra.GMJoinToRoomRes Read(elletra.GMJoinToRoomRes obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMJoinToRoomRes(), source);
                    // The wire number is read as a 32-bit integer and then translated back through
                    // the same table the writer uses. The two switches must list identical pairs,
                    // or a value would decode as a different member than it was encoded from.
                    int value = source.ReadInt32();
                    switch (value)
                    {
                        case 0: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS; break;
                        case 1: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL; break;
                        case 2: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ; break;
                        case 3: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL; break;
                        case 4: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER; break;
                        case 5: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED; break;
                        case 6: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE; break;
                        case 7: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL; break;
                        case 8: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT; break;
                        case 9: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT; break;
                        case 10: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN; break;
                        case 11: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY; break;
                        case 12: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END; break;
                        // A wire number outside 0 to 12 throws here, which aborts decoding of the
                        // whole message. It is not stored as an unknown value.
                        default: source.ThrowEnumException(typeof(elletra.GM_RESULT_TYPE), value); break;
                    }
                    break;
                // If field 2 appears more than once, each occurrence overwrites MatchID, so the
                // last non-null string wins.
                case 2:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMJoinToRoomRes(), source);
                    { // MatchID
                        var val = source.ReadString();
                        if (val != null)
                            obj.MatchID = val;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMJoinToRoomRes(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMJoinToRoomRes(), source);
        return obj;
    }
    /// <summary>
    /// GMReadyReq has no declared fields. After the exact-type check, only retained unknown fields
    /// are written.
    /// </summary>
    private static void Write(elletra.GMReadyReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMReadyReq))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMReadyReq), obj.GetType());
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Every incoming field is treated as unknown and stored on the instance. The result is never
    /// null.
    /// </summary>
    private static elletra.GMReadyReq Read(elletra.GMReadyReq obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMReadyReq(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMReadyReq(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a GMReadyRes, which carries only the result code as varint field 1 plus any retained
    /// unknown fields.
    /// </summary>
    private static void Write(elletra.GMReadyRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMReadyRes))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMReadyRes), obj.GetType());

        { // GM_RESULT_TYPE
            // The code is always emitted, so a freshly created response whose code is still INIT
            // is sent as 0x08 0x00.
            var tmp = obj.GM_RESULT_TYPE;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (tmp)
            {
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
                // Throws for any integer that is not one of the listed members, just as the
                // GMJoinToRoomRes writer does.
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp); break;
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a GMReadyRes. Field 1 is translated through the result-code table, and anything else
    /// is kept as extension data.
    /// </summary>
    private static elletra.GMReadyRes Read(elletra.GMReadyRes obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMReadyRes(), source);
                    // For example, the bytes 0x08 0x0A yield value 10 and therefore
                    // GM_READY_SUCCESSFULLY. The bytes 0x08 0x0D yield 13, which has no member and
                    // throws.
                    int value = source.ReadInt32();
                    switch (value)
                    {
                        case 0: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS; break;
                        case 1: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL; break;
                        case 2: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ; break;
                        case 3: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL; break;
                        case 4: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER; break;
                        case 5: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED; break;
                        case 6: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE; break;
                        case 7: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL; break;
                        case 8: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT; break;
                        case 9: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT; break;
                        case 10: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN; break;
                        case 11: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY; break;
                        case 12: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END; break;
                        // An unrecognised result code stops decoding with an exception instead of
                        // leaving the field at its previous value.
                        default: source.ThrowEnumException(typeof(elletra.GM_RESULT_TYPE), value); break;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMReadyRes(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMReadyRes(), source);
        return obj;
    }
    /// <summary>
    /// GMSearchingCancelReq has no declared fields, so the encoding holds only previously retained
    /// unknown fields.
    /// </summary>
    private static void Write(elletra.GMSearchingCancelReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMSearchingCancelReq))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMSearchingCancelReq), obj.GetType());
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// All fields go to extension data. An empty input still returns a new GMSearchingCancelReq.
    /// </summary>
    private static elletra.GMSearchingCancelReq Read(elletra.GMSearchingCancelReq obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSearchingCancelReq(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSearchingCancelReq(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a GMSearchingCancelRes as a single always-present result code in field 1, followed
    /// by retained unknown fields.
    /// </summary>
    private static void Write(elletra.GMSearchingCancelRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMSearchingCancelRes))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMSearchingCancelRes), obj.GetType());

        { // GM_RESULT_TYPE
            // The value is read once into tmp, so the switch and any exception it raises all refer
            // to the same value.
            var tmp = obj.GM_RESULT_TYPE;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (tmp)
            {
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
                // Unlisted enum values throw, so a caller cannot send a result number the reader
                // side would reject.
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp); break;
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a GMSearchingCancelRes, creating the instance on the first field or at the end if
    /// there were none.
    /// </summary>
    private static elletra.GMSearchingCancelRes Read(elletra.GMSearchingCancelRes obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSearchingCancelRes(), source);
                    // A repeated field 1 is processed again each time, so the last occurrence sets
                    // the result code.
                    int value = source.ReadInt32();
                    switch (value)
                    {
                        case 0: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS; break;
                        case 1: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL; break;
                        case 2: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ; break;
                        case 3: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL; break;
                        case 4: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER; break;
                        case 5: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED; break;
                        case 6: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE; break;
                        case 7: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL; break;
                        case 8: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT; break;
                        case 9: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT; break;
                        case 10: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN; break;
                        case 11: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY; break;
                        case 12: obj.GM_RESULT_TYPE = elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END; break;
                        // Wire numbers outside 0 to 12 throw through the reader, with the enum
                        // type and the offending number passed along.
                        default: source.ThrowEnumException(typeof(elletra.GM_RESULT_TYPE), value); break;
                    }
                    break;
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSearchingCancelRes(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSearchingCancelRes(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a GMSetRoomSlotReq as a repeated field 1. Each RoomSlot is written as its own
    /// length-delimited sub-message, followed by retained unknown fields.
    /// </summary>
    private static void Write(elletra.GMSetRoomSlotReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMSetRoomSlotReq))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMSetRoomSlotReq), obj.GetType());

        { // RoomSlot
            var val = obj.RoomSlot;
            // A null RoomSlot collection writes no entries. An empty collection produces the same
            // bytes, so a decoder cannot tell the two apart.
            if (val != null)
            {
                foreach (var item in val)
                {
                    // A header is written for every item rather than once for the list, so each
                    // entry on the wire reads 0x0A, then a length, then the RoomSlot bytes.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem opens a length-prefixed region for this item. The length is
                    // fixed when the matching EndSubItem is called with the returned token, so
                    // these two calls must always be paired and nested correctly.
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    // Resolves to the RoomSlot overload of Write, which encodes the item's own
                    // fields inside the open sub-item.
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // Extension data goes after all RoomSlot entries, so retained unknown fields follow the
        // known ones on the wire.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a GMSetRoomSlotReq. Field 1 entries become RoomSlot objects, and any other field is
    /// kept as extension data.
    /// </summary>
    private static elletra.GMSetRoomSlotReq Read(elletra.GMSetRoomSlotReq obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSetRoomSlotReq(), source);
                    {
                        // When obj.RoomSlot already holds a list, decoded entries are appended
                        // after its existing items rather than replacing them.
                        var list = obj.RoomSlot ?? new global::System.Collections.Generic.List<elletra.RoomSlot>();
                        // Remembers the current field number so the loop below can recognise
                        // further entries of the same repeated field.
                        int field = source.FieldNumber;
                        do
                        {
                            // Limits the reader to this entry's length prefix, so the nested read
                            // stops at the end of this RoomSlot and not at the end of the outer
                            // message.
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing a typed null makes the call resolve to the RoomSlot overload
                            // of Read, and tells it to build a new RoomSlot instead of merging
                            // into an existing one.
                            var newItem = Read((elletra.RoomSlot)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            // Entries are added in wire order, so the list keeps the order the
                            // sender wrote them in.
                            list.Add(newItem);
                        } while (source.TryReadFieldHeader(field));
                    }
                    break;
                // Any field other than 1 is kept as extension data. If more RoomSlot entries come
                // after such a field, case 1 is entered again and decoding continues.
                default:
                    if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSetRoomSlotReq(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new elletra.GMSetRoomSlotReq(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a GMSetRoomSlotRes as the result code in varint field 1 and then retained unknown
    /// fields, using the same code table as the other responses.
    /// </summary>
    private static void Write(elletra.GMSetRoomSlotRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(elletra.GMSetRoomSlotRes))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GMSetRoomSlotRes), obj.GetType());

        { // GM_RESULT_TYPE
            // The code is always written; an untouched response sends INIT as 0.
            var tmp = obj.GM_RESULT_TYPE;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (tmp)
            {
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
                case elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
                // Any value outside the listed members throws before anything further is written
                // for this message.
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp); break;
            }
        }
        // Retained unknown fields come last, after the result code.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
