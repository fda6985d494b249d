public sealed partial class FunMessageSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes a GTMSetRoomSlotRes as a single field 1 holding a varint result code, then appends
    /// any preserved unknown fields. The matching Read turns that same field back into the enum, so
    /// the case tables of the two methods must stay in step.
    /// </summary>
    private static void Write(elletra.GTMSetRoomSlotRes message, ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted; a subclass would carry members this writer does not
        // emit, so it throws rather than writing a partial message.
        if (message.GetType() != typeof(elletra.GTMSetRoomSlotRes)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.GTMSetRoomSlotRes), message.GetType());
        }
        elletra.GTM_RESULT_TYPE result = message.GTM_RESULT_TYPE;
        // Field 1 is written every time, including when the result holds its default value, so the
        // result is never left out of the encoding.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // Maps each enum member to a fixed wire number instead of casting its underlying value, so
        // renumbering the C# enum does not change the bytes. For example, GTM_DS_READY goes out as
        // 2.
        switch (result) {
            case elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_SUCCESS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_FAIL:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_WRONG_REQ:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            // The error code jumps to 10; wire values 4 to 9 have no member here, and reading any
            // of them throws.
            case elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_HAS_BEGUN:
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            // A value outside the listed members throws after the field header has already been
            // written, so no usable message comes out of this call.
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                break;
        }
        // Re-emits unknown fields that Read stored on this message, so a message passed through
        // read and write keeps data this code does not model.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the message. Passing an existing
    /// message merges into it: a field absent from the input leaves that property untouched.
    /// Passing null gets a new instance back, never null.
    /// </summary>
    private static elletra.GTMSetRoomSlotRes Read(elletra.GTMSetRoomSlotRes message, ProtoBuf.ProtoReader reader) {
        elletra.GTM_RESULT_TYPE result = new elletra.GTM_RESULT_TYPE();
        int field;
        // If field 1 appears more than once, each occurrence overwrites the property, so the last
        // value on the wire wins.
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The instance is created on the first field so that it can be registered with
            // NoteObject before any value is stored in it.
            if (message == null) {
                elletra.GTMSetRoomSlotRes created = new elletra.GTMSetRoomSlotRes();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            if (field == 1) {
                int raw = reader.ReadInt32();
                // Inverse of the Write table: 0, 1, 2, 3 and 10 are accepted. For example, raw 3
                // becomes GTM_RS_READY and raw 10 becomes GTM_UNKOWN_ERROR.
                switch (raw) {
                    case 0:
                        result = elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_SUCCESS;
                        break;
                    case 1:
                        result = elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_FAIL;
                        break;
                    case 2:
                        result = elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_WRONG_REQ;
                        break;
                    case 3:
                        result = elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER;
                        break;
                    case 10:
                        result = elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_HAS_BEGUN;
                        break;
                    // An unlisted raw value such as 5 throws, so an unknown result code is never
                    // stored as a cast integer.
                    default:
                        reader.ThrowEnumException(typeof(elletra.GTM_RESULT_TYPE), raw);
                        break;
                }
                message.GTM_RESULT_TYPE = result;
            } else {
                // Any field other than 1 is kept as extension data on the message rather than
                // dropped, so that Write can append it again.
                reader.AppendExtensionData(message);
            }
        }
        // With empty input the loop never runs, so an empty instance is created and registered
        // here. Callers therefore always get an object back.
        if (message == null) {
            elletra.GTMSetRoomSlotRes created = new elletra.GTMSetRoomSlotRes();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes the enum on its own as field 1 with the wire numbers SUCCESS=0 and FAIL=1. These must
    /// match the table inside the IMSearchingCancelRes Write.
    /// </summary>
    private static void Write(elletra.IM_SEARCHING_CANCEL_RESULT_TYPE value, ProtoBuf.ProtoWriter writer) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (value) {
            case elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_SUCCESS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_WRONG_REQ:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads only the varint value, not a field header, so the caller must already have consumed
    /// the header. The value argument is not used; the result comes from the wire alone.
    /// </summary>
    private static elletra.IM_SEARCHING_CANCEL_RESULT_TYPE Read(elletra.IM_SEARCHING_CANCEL_RESULT_TYPE value, ProtoBuf.ProtoReader reader) {
        elletra.IM_SEARCHING_CANCEL_RESULT_TYPE result = new elletra.IM_SEARCHING_CANCEL_RESULT_TYPE();
        int raw = reader.ReadInt32();
        switch (raw) {
            case 0:
                result = elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_SUCCESS;
                break;
            case 1:
                result = elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_WRONG_REQ;
                break;
            // Any raw number other than 0 or 1 throws instead of producing an undefined enum
            // value.
            default:
                reader.ThrowEnumException(typeof(elletra.IM_SEARCHING_CANCEL_RESULT_TYPE), raw);
                break;
        }
        return result;
    }

    /// <summary>
    /// Same layout as the cancel result writer: field 1 holds SUCCESS as 0 and FAIL as 1, matching
    /// the IMSubscriptRes Write table.
    /// </summary>
    private static void Write(elletra.IM_SUBSCRIT_RESULT_TYPE value, ProtoBuf.ProtoWriter writer) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (value) {
            case elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_SUCCESS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_WRONG_REQ:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads only the value after a header the caller has already read, and ignores the incoming
    /// argument. Raw 1 becomes FAIL, and anything other than 0 or 1 throws.
    /// </summary>
    private static elletra.IM_SUBSCRIT_RESULT_TYPE Read(elletra.IM_SUBSCRIT_RESULT_TYPE value, ProtoBuf.ProtoReader reader) {
        elletra.IM_SUBSCRIT_RESULT_TYPE result = new elletra.IM_SUBSCRIT_RESULT_TYPE();
        int raw = reader.ReadInt32();
        switch (raw) {
            case 0:
                result = elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_SUCCESS;
                break;
            case 1:
                result = elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_WRONG_REQ;
                break;
            default:
                reader.ThrowEnumException(typeof(elletra.IM_SUBSCRIT_RESULT_TYPE), raw);
                break;
        }
        return result;
    }

    /// <summary>
    /// The request has no modelled fields, so its encoding holds nothing but preserved extension
    /// data. A fresh instance therefore writes zero bytes.
    /// </summary>
    private static void Write(elletra.IMSearchingCancelReq message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.IMSearchingCancelReq)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.IMSearchingCancelReq), message.GetType());
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Every field in the input is unknown to this type and is stored as extension data. Empty
    /// input still yields a new, registered instance.
    /// </summary>
    private static elletra.IMSearchingCancelReq Read(elletra.IMSearchingCancelReq message, ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (message == null) {
                elletra.IMSearchingCancelReq created = new elletra.IMSearchingCancelReq();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            elletra.IMSearchingCancelReq created = new elletra.IMSearchingCancelReq();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Encodes the cancel result as field 1 and then any preserved unknown fields. The enum table
    /// is the same one used by the standalone IM_SEARCHING_CANCEL_RESULT_TYPE writer.
    /// </summary>
    private static void Write(elletra.IMSearchingCancelRes message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.IMSearchingCancelRes)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.IMSearchingCancelRes), message.GetType());
        }
        elletra.IM_SEARCHING_CANCEL_RESULT_TYPE result = message.IM_SEARCHING_CANCEL_RESULT_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (result) {
            case elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_SUCCESS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_WRONG_REQ:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Merges field 1 into the given message or a new one. Unknown fields are kept as extension
    /// data, and the method never returns null.
    /// </summary>
    private static elletra.IMSearchingCancelRes Read(elletra.IMSearchingCancelRes message, ProtoBuf.ProtoReader reader) {
        elletra.IM_SEARCHING_CANCEL_RESULT_TYPE result = new elletra.IM_SEARCHING_CANCEL_RESULT_TYPE();
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                elletra.IMSearchingCancelRes created = new elletra.IMSearchingCancelRes();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            if (field == 1) {
                int raw = reader.ReadInt32();
                switch (raw) {
                    case 0:
                        result = elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_SUCCESS;
                        break;
                    case 1:
                        result = elletra.IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_WRONG_REQ;
                        break;
                    default:
                        reader.ThrowEnumException(typeof(elletra.IM_SEARCHING_CANCEL_RESULT_TYPE), raw);
                        break;
                }
                // The property is set only when field 1 is present, so a merged message without it
                // keeps whatever result it already held.
                message.IM_SEARCHING_CANCEL_RESULT_TYPE = result;
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            elletra.IMSearchingCancelRes created = new elletra.IMSearchingCancelRes();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// No fields are modelled; only extension data is written, so round-tripping keeps anything an
    /// extended sender included.
    /// </summary>
    private static void Write(elletra.IMSubscriptReq message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.IMSubscriptReq)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.IMSubscriptReq), message.GetType());
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Each header read is passed to AppendExtensionData, which keeps that field's contents on the
    /// message.
    /// </summary>
    private static elletra.IMSubscriptReq Read(elletra.IMSubscriptReq message, ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (message == null) {
                elletra.IMSubscriptReq created = new elletra.IMSubscriptReq();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            elletra.IMSubscriptReq created = new elletra.IMSubscriptReq();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes the result as field 1, currentMember as field 2 and maxMember as field 3, then
    /// extension data. All three are written even when zero.
    /// </summary>
    private static void Write(elletra.IMSubscriptRes message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.IMSubscriptRes)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.IMSubscriptRes), message.GetType());
        }
        elletra.IM_SUBSCRIT_RESULT_TYPE result = message.IM_SUBSCRIT_RESULT_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (result) {
            case elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_SUCCESS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_WRONG_REQ:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                break;
        }
        // Both counts are unsigned varints: a value below 128 takes one byte after the tag, so a
        // count of 300 takes two.
        uint currentMember = message.currentMember;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(currentMember, writer);
        uint maxMember = message.maxMember;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(maxMember, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Fields are handled in whatever order they arrive, not only in the order 1, 2, 3 that Write
    /// uses. Absent fields leave the existing values in place.
    /// </summary>
    private static elletra.IMSubscriptRes Read(elletra.IMSubscriptRes message, ProtoBuf.ProtoReader reader) {
        elletra.IM_SUBSCRIT_RESULT_TYPE result = new elletra.IM_SUBSCRIT_RESULT_TYPE();
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                elletra.IMSubscriptRes created = new elletra.IMSubscriptRes();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            // A switch on the field number sends each known field to its own property. Any other
            // number becomes extension data.
            switch (field) {
                case 1:
                    int raw = reader.ReadInt32();
                    switch (raw) {
                        case 0:
                            result = elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_SUCCESS;
                            break;
                        case 1:
                            result = elletra.IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_WRONG_REQ;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(elletra.IM_SUBSCRIT_RESULT_TYPE), raw);
                            break;
                    }
                    message.IM_SUBSCRIT_RESULT_TYPE = result;
                    break;
                // Reads the count as an unsigned varint into currentMember; a repeated field 2
                // overwrites the earlier value.
                case 2:
                    message.currentMember = reader.ReadUInt32();
                    break;
                case 3:
                    message.maxMember = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        // Ensures a non-null, registered result when the input held no fields at all.
        if (message == null) {
            elletra.IMSubscriptRes created = new elletra.IMSubscriptRes();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Encodes one unsigned count as field 1, always present even when zero, followed by preserved
    /// unknown fields.
    /// </summary>
    private static void Write(elletra.IMUserCountInfo message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.IMUserCountInfo)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.IMUserCountInfo), message.GetType());
        }
        uint userCount = message.userCount;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(userCount, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Field 1 sets userCount, and a repeat overwrites it. Other fields are kept as extension data,
    /// and empty input yields a new instance whose count is left at its initial value.
    /// </summary>
    private static elletra.IMUserCountInfo Read(elletra.IMUserCountInfo message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                elletra.IMUserCountInfo created = new elletra.IMUserCountInfo();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            if (field == 1) {
                uint userCount = reader.ReadUInt32();
                message.userCount = userCount;
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            elletra.IMUserCountInfo created = new elletra.IMUserCountInfo();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Standalone writer for the quit result: field 1 with SUCCESS as 0 and FAIL as 1, the same
    /// numbers PvPQuitRes uses.
    /// </summary>
    private static void Write(elletra.PVP_QUIT_RESULT_TYPE value, ProtoBuf.ProtoWriter writer) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (value) {
            case elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_SUCCESS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_WRONG_REQ:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    /// <summary>
    /// Reads just the varint after a header the caller has consumed. The incoming value is ignored,
    /// and raw numbers other than 0 or 1 throw.
    /// </summary>
    private static elletra.PVP_QUIT_RESULT_TYPE Read(elletra.PVP_QUIT_RESULT_TYPE value, ProtoBuf.ProtoReader reader) {
        elletra.PVP_QUIT_RESULT_TYPE result = new elletra.PVP_QUIT_RESULT_TYPE();
        int raw = reader.ReadInt32();
        switch (raw) {
            case 0:
                result = elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_SUCCESS;
                break;
            case 1:
                result = elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_WRONG_REQ;
                break;
            default:
                reader.ThrowEnumException(typeof(elletra.PVP_QUIT_RESULT_TYPE), raw);
                break;
        }
        return result;
    }

    /// <summary>
    /// Writes isRoomOut as field 1 and then extension data. The flag is always written, false
    /// included.
    /// </summary>
    private static void Write(elletra.PvPQuitReq message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.PvPQuitReq)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.PvPQuitReq), message.GetType());
        }
        bool isRoomOut = message.isRoomOut;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // A boolean goes out as a one-byte varint, 1 for true and 0 for false.
        ProtoBuf.ProtoWriter.WriteBoolean(isRoomOut, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Field 1 is read as a boolean into isRoomOut, and other fields are preserved as extension
    /// data. The method never returns null.
    /// </summary>
    private static elletra.PvPQuitReq Read(elletra.PvPQuitReq message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                elletra.PvPQuitReq created = new elletra.PvPQuitReq();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            if (field == 1) {
                bool isRoomOut = reader.ReadBoolean();
                message.isRoomOut = isRoomOut;
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            elletra.PvPQuitReq created = new elletra.PvPQuitReq();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Encodes the quit result as field 1 with the shared 0/1 table, then any preserved unknown
    /// fields.
    /// </summary>
    private static void Write(elletra.PvPQuitRes message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.PvPQuitRes)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.PvPQuitRes), message.GetType());
        }
        elletra.PVP_QUIT_RESULT_TYPE result = message.PVP_QUIT_RESULT_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (result) {
            case elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_SUCCESS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_WRONG_REQ:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
                break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Same merge rules as the other result readers: the last field 1 wins, unknown fields are
    /// preserved, and empty input gives a new instance.
    /// </summary>
    private static elletra.PvPQuitRes Read(elletra.PvPQuitRes message, ProtoBuf.ProtoReader reader) {
        elletra.PVP_QUIT_RESULT_TYPE result = new elletra.PVP_QUIT_RESULT_TYPE();
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                elletra.PvPQuitRes created = new elletra.PvPQuitRes();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            if (field == 1) {
                int raw = reader.ReadInt32();
                switch (raw) {
                    case 0:
                        result = elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_SUCCESS;
                        break;
                    case 1:
                        result = elletra.PVP_QUIT_RESULT_TYPE.PVP_QUIT_RESULT_TYPE_WRONG_REQ;
                        break;
                    default:
                        reader.ThrowEnumException(typeof(elletra.PVP_QUIT_RESULT_TYPE), raw);
                        break;
                }
                message.PVP_QUIT_RESULT_TYPE = result;
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            elletra.PvPQuitRes created = new elletra.PvPQuitRes();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Writes the loadout fields 1 to 8 in ascending order. The numeric fields are always written;
    /// name, UID and skills are written only when present, so a null string or list adds no bytes.
    /// </summary>
    private static void Write(elletra.PvPUserInfos message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(elletra.PvPUserInfos)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.PvPUserInfos), message.GetType());
        }
        // Despite its plural name, ArmorItemIDs is a single unsigned value here and is written
        // once as field 1.
        uint armorItemIds = message.ArmorItemIDs;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(armorItemIds, writer);
        uint slotIndex = message.slotIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(slotIndex, writer);
        uint jobCode = message.jobCode;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(jobCode, writer);
        uint level = message.level;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
        string name = message.name;
        // A null name is skipped entirely, while an empty string is still written as a zero-length
        // field 5.
        if (name != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        uint weaponItemIds = message.WeaponItemIDs;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(weaponItemIds, writer);
        System.Collections.Generic.List<uint> skillIds = message.SkillIDs;
        // Each skill is written as its own field 7 entry (unpacked), not as one length-prefixed
        // block. For skills [5, 9] that gives two field-7 varints, while an empty list writes
        // nothing, the same as null.
        if (skillIds != null) {
            foreach (uint skillId in skillIds) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(skillId, writer);
            }
        }
        string uid = message.UID;
        // UID follows the same rule as name: null leaves field 8 out and an empty string is
        // written with length 0.
        if (uid != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(uid, writer);
        }
        // Extension data is appended after all known fields, so preserved unknown fields always
        // come at the end of the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Fills a PvPUserInfos from fields in any order. Absent fields leave existing values
    /// unchanged, repeated scalar fields keep the last value, and unknown numbers are stored as
    /// extension data.
    /// </summary>
    private static elletra.PvPUserInfos Read(elletra.PvPUserInfos message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                elletra.PvPUserInfos created = new elletra.PvPUserInfos();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            // One local is shared by the two string cases (5 and 8), since a switch forms a single
            // scope in C#.
            string text;
            switch (field) {
                case 1:
                    message.ArmorItemIDs = reader.ReadUInt32();
                    break;
                case 2:
                    message.slotIndex = reader.ReadUInt32();
                    break;
                case 3:
                    message.jobCode = reader.ReadUInt32();
                    break;
                case 4:
                    message.level = reader.ReadUInt32();
                    break;
                // A null result from ReadString does not overwrite the existing name; any non-null
                // string, empty included, does.
                case 5:
                    text = reader.ReadString();
                    if (text != null) {
                        message.name = text;
                    }
                    break;
                case 6:
                    message.WeaponItemIDs = reader.ReadUInt32();
                    break;
                // Skill IDs may arrive unpacked (one varint per field 7) or packed (one
                // length-delimited block). The wire type of the current header decides which
                // branch reads them.
                case 7:
                    System.Collections.Generic.List<uint> skillIds = message.SkillIDs;
                    if (skillIds == null) {
                        skillIds = new System.Collections.Generic.List<uint>();
                    }
                    if (reader.WireType != ProtoBuf.WireType.String) {
                        int fieldNumber = reader.FieldNumber;
                        // Unpacked form: reads the current value, then keeps going while the next
                        // header is also field 7. For two field-7 entries 5 and 9, both are added
                        // and the loop stops at the first header with another number.
                        do {
                            skillIds.Add(reader.ReadUInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        // Packed form: the block is entered as a sub-item and varints are read
                        // until its length runs out, for example three IDs in one block.
                        // EndSubItem then returns the reader to the enclosing message.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
                            skillIds.Add(reader.ReadUInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    break;
                // UID is read like name: it is assigned only when the string read is not null.
                case 8:
                    text = reader.ReadString();
                    if (text != null) {
                        message.UID = text;
                    }
                    break;
                // Field numbers above 8, or any others not listed, are kept as extension data so
                // that Write can emit them again.
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        // When no fields were present, an empty registered instance is created, so the method
        // never returns null.
        if (message == null) {
            elletra.PvPUserInfos created = new elletra.PvPUserInfos();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            message = created;
        }
        return message;
    }
}
