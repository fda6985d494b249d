/*
 * Reads and writes the chat and room messages as protobuf fields by hand, one Read and often one
 * Write overload per message type, dispatched by the static type of the value argument. Each Read
 * loops over field headers, creates its target only when it is first needed, and hands any
 * unrecognised field to the extension store. The matching Write replays that store after the known
 * fields, so unknown data survives a read-then-write round trip. Result codes are mapped to fixed
 * wire integers in both directions, and any number outside the mapping throws instead of producing
 * an undefined enum value. Nested room slots are framed as length-prefixed sub-items.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class FunMessageSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Registers a freshly created object with the reader before any of its fields are filled, so
    /// the reader can track it as the object now being built, then returns it unchanged so the call
    /// can sit inside the `??` expressions below.
    /// </summary>
    private static T NoteNew<T>(T obj, ProtoReader source) {
        ProtoReader.NoteObject(obj, source);
        return obj;
    }

    /// <summary>
    /// Decodes a GM result code from the current varint field, with wire values 0 through 12 in
    /// declaration order. The GM writer below uses the same table in reverse, so a new code must be
    /// added to both switches with the same number.
    /// </summary>
    private static global::elletra.GM_RESULT_TYPE ReadGmResultType(ProtoReader source)  {
        int number = source.ReadInt32();
        switch (number) {
        case 0: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS;
        case 1: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL;
        case 2: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ;
        case 3: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL;
        case 4: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER;
        case 5: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED;
        case 6: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE;
        case 7: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL;
        case 8: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT;
        case 9: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT;
        case 10: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN;
        case 11: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY;
        case 12: return global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END;
        // Any number outside 0..12, such as 13 or -1, is rejected here. The return that follows is
        // only reached if the throw call returns, and exists to give the method a return path.
        default:
            source.ThrowEnumException(typeof(global::elletra.GM_RESULT_TYPE), number);
            return default(global::elletra.GM_RESULT_TYPE);
        }
    }

    /// <summary>
    /// Reads a GM slot reply, whose only known field is 1, the result code. If the caller passes an
    /// existing object it is filled in place. Otherwise an object is created on the first field
    /// seen.
    /// </summary>
    private static global::elletra.GMSetRoomSlotRes Read(global::elletra.GMSetRoomSlotRes value, ProtoReader source)  {
        int field;
        // ReadFieldHeader yields 0 at the end of the message or sub-item, which ends the loop.
        // Each positive value is a field number.
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                // Creation is deferred until a field actually arrives, so a non-null caller value
                // is never replaced. This same pattern repeats in every Read method.
                value = value ?? NoteNew(new global::elletra.GMSetRoomSlotRes(), source);
                value.GM_RESULT_TYPE = ReadGmResultType(source);
                break;
            default:
            value = value ?? NoteNew(new global::elletra.GMSetRoomSlotRes(), source);
            // Keeps the raw bytes of a field this code does not know, so a later Write can emit
            // them again unchanged.
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        // An empty message, with no fields at all, still returns a new default object rather than
        // null.
        value = value ?? NoteNew(new global::elletra.GMSetRoomSlotRes(), source);
        return value;
    }

    private static void Write(global::elletra.GMUserInfoReq value, ProtoWriter dest)  {
        // Only the exact type is accepted. A derived instance throws, because its extra members
        // would have no fields in this layout.
        if (value.GetType() != typeof(global::elletra.GMUserInfoReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GMUserInfoReq), value.GetType());
        // The request has no known fields, so its output is only whatever unknown fields were kept
        // when it was read.
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads a GM user-info request. Every field goes to the extension store, since none is known.
    /// </summary>
    private static global::elletra.GMUserInfoReq Read(global::elletra.GMUserInfoReq value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            default:
            value = value ?? NoteNew(new global::elletra.GMUserInfoReq(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        value = value ?? NoteNew(new global::elletra.GMUserInfoReq(), source);
        return value;
    }

    /// <summary>
    /// Writes the user-info reply: field 1 holds the result code as a varint, followed by the kept
    /// unknown fields.
    /// </summary>
    private static void Write(global::elletra.GMUserInfoRes value, ProtoWriter dest)  {
        if (value.GetType() != typeof(global::elletra.GMUserInfoRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GMUserInfoRes), value.GetType());
        // The header is written before the value is checked. An undefined enum value therefore
        // throws only after this header is already in the output.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        // Maps each enum member to its wire number explicitly instead of casting. For example,
        // GmResultErrorMaintenanceOn is written as 9, which ReadGmResultType turns back into the
        // same member.
        switch (value.GM_RESULT_TYPE) {
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS:
            ProtoWriter.WriteInt32(0, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ:
            ProtoWriter.WriteInt32(2, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL:
            ProtoWriter.WriteInt32(3, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER:
            ProtoWriter.WriteInt32(4, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED:
            ProtoWriter.WriteInt32(5, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE:
            ProtoWriter.WriteInt32(6, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL:
            ProtoWriter.WriteInt32(7, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT:
            ProtoWriter.WriteInt32(8, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT:
            ProtoWriter.WriteInt32(9, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN:
            ProtoWriter.WriteInt32(10, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY:
            ProtoWriter.WriteInt32(11, dest);
            break;
        case global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END:
            ProtoWriter.WriteInt32(12, dest);
            break;
        // A value that is not one of the thirteen named members, for example one produced by
        // casting an out-of-range int, throws here.
        default:
            ProtoWriter.ThrowEnumException(dest, value.GM_RESULT_TYPE);
            break;
        }
        // Unknown fields are always emitted after the known ones, whatever order they had on
        // input.
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads the user-info reply with the same single-field layout and GM code table as the slot
    /// reply above.
    /// </summary>
    private static global::elletra.GMUserInfoRes Read(global::elletra.GMUserInfoRes value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                value = value ?? NoteNew(new global::elletra.GMUserInfoRes(), source);
                value.GM_RESULT_TYPE = ReadGmResultType(source);
                break;
            default:
            value = value ?? NoteNew(new global::elletra.GMUserInfoRes(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        value = value ?? NoteNew(new global::elletra.GMUserInfoRes(), source);
        return value;
    }

    /// <summary>
    /// Decodes a GTM result code. The value parameter is not consulted and only selects this
    /// overload. The codes are sparse: 0 to 3, then 10, so a wire value of 4 through 9 throws just
    /// like any other unknown number.
    /// </summary>
    private static global::elletra.GTM_RESULT_TYPE Read(global::elletra.GTM_RESULT_TYPE value, ProtoReader source)  {
        int number = source.ReadInt32();
        switch (number) {
        case 0: return global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_SUCCESS;
        case 1: return global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_FAIL;
        case 2: return global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_WRONG_REQ;
        case 3: return global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER;
        // Wire value 10 maps to GtmResultWhoAreYou. The GTM writers send that member as 10 as
        // well, so both sides keep the same gap.
        case 10: return global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_HAS_BEGUN;
        default:
            source.ThrowEnumException(typeof(global::elletra.GTM_RESULT_TYPE), number);
            return default(global::elletra.GTM_RESULT_TYPE);
        }
    }

    /// <summary>
    /// Writes a join-room request, which has no known fields of its own.
    /// </summary>
    private static void Write(global::elletra.GTMJoinToRoomReq value, ProtoWriter dest)  {
        if (value.GetType() != typeof(global::elletra.GTMJoinToRoomReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GTMJoinToRoomReq), value.GetType());
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads a join-room request. Every field is kept as extension data.
    /// </summary>
    private static global::elletra.GTMJoinToRoomReq Read(global::elletra.GTMJoinToRoomReq value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            default:
            value = value ?? NoteNew(new global::elletra.GTMJoinToRoomReq(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        value = value ?? NoteNew(new global::elletra.GTMJoinToRoomReq(), source);
        return value;
    }

    /// <summary>
    /// Writes the join reply: result code in field 1, then the match id as a string in field 2.
    /// </summary>
    private static void Write(global::elletra.GTMJoinToRoomRes value, ProtoWriter dest)  {
        if (value.GetType() != typeof(global::elletra.GTMJoinToRoomRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GTMJoinToRoomRes), value.GetType());
        // This shared writer always emits field number 1. It fits this message and the info reply,
        // whose result field is 1, but not the final-result message, whose result field is 2 and
        // is written inline instead.
        Write(value.GTM_RESULT_TYPE, dest);
        string matchID = value.MatchID;
        // A null match id omits field 2 entirely. An empty string is still written, as a
        // zero-length field.
        if (matchID != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(matchID, dest);
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads the join reply. Fields 1 and 2 may arrive in any order, and if a field repeats, the
    /// later value overwrites the earlier one.
    /// </summary>
    private static global::elletra.GTMJoinToRoomRes Read(global::elletra.GTMJoinToRoomRes value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                value = value ?? NoteNew(new global::elletra.GTMJoinToRoomRes(), source);
                value.GTM_RESULT_TYPE = Read(value.GTM_RESULT_TYPE, source);
                break;
            case 2:
                value = value ?? NoteNew(new global::elletra.GTMJoinToRoomRes(), source);
                // A non-null string read from field 2 replaces MatchID. Otherwise the existing
                // value is left as it is.
                string matchID = source.ReadString();
                if (matchID != null) value.MatchID = matchID;
                break;
            default:
            value = value ?? NoteNew(new global::elletra.GTMJoinToRoomRes(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        // If the message held no fields, MatchID on the new object is left at whatever the
        // constructor set.
        value = value ?? NoteNew(new global::elletra.GTMJoinToRoomRes(), source);
        return value;
    }

    /// <summary>
    /// Encodes a GTM result code under field header 1, as a varint. It uses the sparse table that
    /// the GTM reader decodes, with GtmResultWhoAreYou sent as 10.
    /// </summary>
    private static void Write(global::elletra.GTM_RESULT_TYPE value, ProtoWriter dest) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value) {
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_SUCCESS:
            ProtoWriter.WriteInt32(0, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_FAIL:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_WRONG_REQ:
            ProtoWriter.WriteInt32(2, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER:
            ProtoWriter.WriteInt32(3, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_HAS_BEGUN:
            ProtoWriter.WriteInt32(10, dest);
            break;
        // Any value other than the five named members throws after the field header has already
        // been written.
        default:
            ProtoWriter.ThrowEnumException(dest, value);
            break;
        }
    }

    /// <summary>
    /// Writes a GTM status query, which has no known fields.
    /// </summary>
    private static void Write(global::elletra.GTMInfoReq value, ProtoWriter dest)  {
        if (value.GetType() != typeof(global::elletra.GTMInfoReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GTMInfoReq), value.GetType());
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads a GTM status query. Everything it receives goes to the extension store.
    /// </summary>
    private static global::elletra.GTMInfoReq Read(global::elletra.GTMInfoReq value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            default:
            value = value ?? NoteNew(new global::elletra.GTMInfoReq(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        value = value ?? NoteNew(new global::elletra.GTMInfoReq(), source);
        return value;
    }

    /// <summary>
    /// Writes the status reply. Its field-1 result code is written inline with the same sparse
    /// table as the shared GTM writer.
    /// </summary>
    private static void Write(global::elletra.GTMInfoRes value, ProtoWriter dest)  {
        if (value.GetType() != typeof(global::elletra.GTMInfoRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GTMInfoRes), value.GetType());
        // Field 1 is always present, even for GtmResultSuccess (0), so a reader can tell an
        // explicit success from an absent field.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value.GTM_RESULT_TYPE) {
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_SUCCESS:
            ProtoWriter.WriteInt32(0, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_FAIL:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_WRONG_REQ:
            ProtoWriter.WriteInt32(2, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER:
            ProtoWriter.WriteInt32(3, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_HAS_BEGUN:
            ProtoWriter.WriteInt32(10, dest);
            break;
        default:
            ProtoWriter.ThrowEnumException(dest, value.GTM_RESULT_TYPE);
            break;
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads the status reply. Field 1 is decoded through the sparse GTM table, and all other
    /// fields are kept.
    /// </summary>
    private static global::elletra.GTMInfoRes Read(global::elletra.GTMInfoRes value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                value = value ?? NoteNew(new global::elletra.GTMInfoRes(), source);
                value.GTM_RESULT_TYPE = Read(value.GTM_RESULT_TYPE, source);
                break;
            default:
            value = value ?? NoteNew(new global::elletra.GTMInfoRes(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        value = value ?? NoteNew(new global::elletra.GTMInfoRes(), source);
        return value;
    }

    /// <summary>
    /// Writes the final match result: a boolean in field 1 and the GTM result code in field 2.
    /// </summary>
    private static void Write(global::elletra.GTMFinalResultInfo value, ProtoWriter dest)  {
        if (value.GetType() != typeof(global::elletra.GTMFinalResultInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GTMFinalResultInfo), value.GetType());
        bool isMyTeamRetainMatch = value.isMyTeamRetainMatch;
        // The boolean is always written, including false, which goes out as varint 0.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(isMyTeamRetainMatch, dest);
        global::elletra.GTM_RESULT_TYPE gTM_RESULT_TYPE = value.GTM_RESULT_TYPE;
        // Field number 2 here matches case 2 of the reader below. The shared GTM writer cannot be
        // reused because it hard-codes field 1.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        switch (gTM_RESULT_TYPE) {
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_SUCCESS:
            ProtoWriter.WriteInt32(0, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_FAIL:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_WRONG_REQ:
            ProtoWriter.WriteInt32(2, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_YOU_ARE_NOT_GUILD_MEMBER:
            ProtoWriter.WriteInt32(3, dest);
            break;
        case global::elletra.GTM_RESULT_TYPE.GTM_RESULT_TYPE_HAS_BEGUN:
            ProtoWriter.WriteInt32(10, dest);
            break;
        default:
            ProtoWriter.ThrowEnumException(dest, gTM_RESULT_TYPE);
            break;
        }
        // Kept unknown fields follow the two known fields.
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads the final match result. Field 1 sets the boolean and field 2 is decoded through the
    /// sparse GTM table, so a field-2 value such as 5 throws.
    /// </summary>
    private static global::elletra.GTMFinalResultInfo Read(global::elletra.GTMFinalResultInfo value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                value = value ?? NoteNew(new global::elletra.GTMFinalResultInfo(), source);
                value.isMyTeamRetainMatch = source.ReadBoolean();
                break;
            case 2:
                value = value ?? NoteNew(new global::elletra.GTMFinalResultInfo(), source);
                value.GTM_RESULT_TYPE = Read(value.GTM_RESULT_TYPE, source);
                break;
            default:
            value = value ?? NoteNew(new global::elletra.GTMFinalResultInfo(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        value = value ?? NoteNew(new global::elletra.GTMFinalResultInfo(), source);
        return value;
    }

    /// <summary>
    /// Writes a slot-setting request as repeated field 1. Each RoomSlot is encoded as its own
    /// length-delimited sub-message.
    /// </summary>
    private static void Write(global::elletra.GTMSetRoomSlotReq value, ProtoWriter dest)  {
        if (value.GetType() != typeof(global::elletra.GTMSetRoomSlotReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GTMSetRoomSlotReq), value.GetType());
        var source = value.RoomSlot;
        // A null list writes no slot fields at all, and an empty list produces the same output.
        if (source != null) {
            foreach (var item in source) {
                // Every element gets its own field-1 header with the String wire type, which
                // protobuf uses for length-delimited sub-messages.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                global::elletra.RoomSlot obj = item;
                // StartSubItem opens a length-prefixed region and EndSubItem closes it. The
                // RoomSlot writer must run between them so its bytes fall inside that region.
                SubItemToken token = ProtoWriter.StartSubItem(obj, dest);
                Write(obj, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, dest);
    }

    /// <summary>
    /// Reads a slot-setting request. Field 1 carries the RoomSlot entries, and anything else
    /// becomes extension data.
    /// </summary>
    private static global::elletra.GTMSetRoomSlotReq Read(global::elletra.GTMSetRoomSlotReq value, ProtoReader source)  {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
            case 1:
                value = value ?? NoteNew(new global::elletra.GTMSetRoomSlotReq(), source);
                global::System.Collections.Generic.List<global::elletra.RoomSlot> lst = value.RoomSlot;
                // If the message has no list yet, a new list is created here to collect the
                // entries.
                if (lst == null) lst = new global::System.Collections.Generic.List<global::elletra.RoomSlot>();
                // Remembers the current field number so the loop below keeps consuming consecutive
                // entries with that same number without going back to the outer switch.
                int fieldNumber = source.FieldNumber;
                // Each pass opens one length-delimited entry, decodes it, and closes it before the
                // next header is tried. TryReadFieldHeader moves on only when the next header
                // matches, so a run of three slots is read in a single visit to this case.
                do {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The null cast only picks the RoomSlot overload of Read for this entry.
                    global::elletra.RoomSlot obj = Read((global::elletra.RoomSlot)null, source);
                    ProtoReader.EndSubItem(token, source);
                    lst.Add(obj);
                } while (source.TryReadFieldHeader(fieldNumber));
                break;
            default:
            value = value ?? NoteNew(new global::elletra.GTMSetRoomSlotReq(), source);
            source.AppendExtensionData((IExtensible)value);
                break;
            }
        }
        // With no fields present, a new request object is returned as-is.
        value = value ?? NoteNew(new global::elletra.GTMSetRoomSlotReq(), source);
        return value;
    }
}
