/*
 * Encodes and decodes chat and lobby message objects for protobuf-net by hand, with one static
 * Write and one static Read overload per message type. Each Write first rejects any derived type.
 * It then emits the known fields in field-number order with their wire-type headers, and finally
 * appends any unrecognised fields the object kept. Each Read loops over field headers until the
 * reader reports the end of the current message or sub-item, creating the object on the first
 * field and registering it with the reader; it returns an object even for empty input. Nested
 * lists travel as length-delimited sub-items through the element type's own overloads, and result
 * codes outside the known ranges throw in both directions.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class FunMessageSerializer : TypeModel
{
    /// <summary>
    /// Decodes a channel-change result whose only known field is 1, the result code. A non-null
    /// instance is filled in place, so a caller can merge into an existing object; a null instance
    /// is built on demand.
    /// </summary>
    private static global::elletra.FMChannelChangeRes Read(global::elletra.FMChannelChangeRes instance, global::ProtoBuf.ProtoReader source) {
        // Declared outside the loop, so if field 1 appears several times the last occurrence wins;
        // if it never appears, the property on the object is left untouched.
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        // ReadFieldHeader returns 0 at the end of the message or current sub-item, which ends the
        // loop; any positive value is the next field number.
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        // The create-and-note step repeats in every branch because any field may
                        // arrive first. NoteObject registers the new object with the reader before
                        // its contents are read, so the reader's reference tracking sees it.
                        if (instance == null) {
                            instance = new global::elletra.FMChannelChangeRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Field 1 is read as a signed 32-bit varint and cast, so the bytes 08 05
                        // give result code 5.
                        x1 = (global::elletra.FM_RESULT_TYPE)source.ReadInt32();
                        // Only codes 0 to 11 are accepted. A value such as 12 or -1 throws from
                        // the reader rather than storing an undefined enum value.
                        switch (((int) x1)) {
                            case ((int)0): case ((int)1): case ((int)2): case ((int)3): case ((int)4): case ((int)5): case ((int)6): case ((int)7): case ((int)8): case ((int)9): case ((int)10): case ((int)11):
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::elletra.FM_RESULT_TYPE), ((int)x1));
                                break;
                        }
                        instance.FM_RESULT_TYPE = x1;
                        break;
                    }
                // Unknown field numbers are not dropped. AppendExtensionData copies the raw field
                // into the object's extension store, so a later Write emits it again.
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelChangeRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        // Reached when the input holds no fields at all, for example a zero-length sub-item; the
        // caller still gets a default object rather than null.
        if (instance == null) {
            instance = new global::elletra.FMChannelChangeRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Encodes the member list as repeated field 1, one length-delimited sub-item per entry, with
    /// no count written up front. A null or empty list writes nothing but the extension data.
    /// </summary>
    private static void Write(global::elletra.FMChannelInfo instance, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact type is accepted; an instance of a derived type throws here before any
        // bytes are written.
        if (((object) instance).GetType() != typeof(global::elletra.FMChannelInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMChannelInfo), ((object) instance).GetType());
        if (instance.ChannelUsers != null) {
            // The List enumerator struct is used directly, so the list must not be modified while
            // it is being written, or MoveNext throws.
            List<global::elletra.ChannelUsers>.Enumerator en = instance.ChannelUsers.GetEnumerator();
            while (en.MoveNext()) {
                // Each element gets its own header, tag byte 0x0A for field 1 with the
                // length-delimited wire type, so two members produce two consecutive field-1
                // entries.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem frame the nested element with its length prefix;
                // they must stay paired around the nested Write, or the framing of the rest of the
                // message breaks.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest);
                Write(en.Current, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Unrecognised fields kept by an earlier Read are written last, after all known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes repeated field 1 into the member list. When the object already holds a list, decoded
    /// entries are appended to it rather than replacing it.
    /// </summary>
    private static global::elletra.FMChannelInfo Read(global::elletra.FMChannelInfo instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        List<global::elletra.ChannelUsers> list_p1;
                        if (instance.ChannelUsers == null)
                            list_p1 = new List<global::elletra.ChannelUsers>();
                        else
                            list_p1 = (List<global::elletra.ChannelUsers>)instance.ChannelUsers;
                        // The current field number is saved so that the inner loop keeps consuming
                        // entries only while the next header repeats it.
                        int field_p1 = source.FieldNumber;
                        // The do-while handles the first entry, whose header the outer loop
                        // already read; TryReadFieldHeader then consumes the next header only when
                        // it matches. For three consecutive field-1 entries, this loop runs three
                        // times without returning to the outer switch.
                        do
                        {
                             // Each entry is a length-delimited sub-item. StartSubItem bounds the
                             // nested Read to that length, so its own field loop stops at the
                             // entry's end, and EndSubItem closes the bound.
                             global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(source);
                             // Passing null makes the nested Read build a fresh element for every
                             // entry.
                             global::elletra.ChannelUsers item = Read((global::elletra.ChannelUsers)null, source);
                             global::ProtoBuf.ProtoReader.EndSubItem(tk, source);
                             list_p1.Add(item);
                        } while (source.TryReadFieldHeader(field_p1));

                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMChannelInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the server index as field 1 even when it is zero, so the message is never empty.
    /// Index 3 encodes as the bytes 08 03, and values of 128 or more take two or more varint bytes.
    /// </summary>
    private static void Write(global::elletra.FMChannelInfoReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMChannelInfoReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMChannelInfoReq), ((object) instance).GetType());
        uint x1 = instance.serverIndex;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(x1, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as an unsigned varint into the server index; if the field is missing, the
    /// property keeps the value the object already had.
    /// </summary>
    private static global::elletra.FMChannelInfoReq Read(global::elletra.FMChannelInfoReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfoReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        uint x1 = source.ReadUInt32();
                        instance.serverIndex = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfoReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMChannelInfoReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the result code, the maximum member count and the channel list as fields 1, 2 and 3,
    /// in that order. Fields 1 and 2 are always emitted, while the list adds one sub-item per
    /// entry.
    /// </summary>
    private static void Write(global::elletra.FMChannelInfoRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMChannelInfoRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMChannelInfoRes), ((object) instance).GetType());
        global::elletra.FM_RESULT_TYPE x1 = instance.FM_RESULT_TYPE;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Each known code maps to the same integer, so the wire value equals the enum value;
        // anything outside 0 to 11 throws.
        switch (((int) x1)) {
            case ((int)0):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 0, dest);
                break;
            case ((int)1):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 1, dest);
                break;
            case ((int)2):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 2, dest);
                break;
            case ((int)3):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 3, dest);
                break;
            case ((int)4):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 4, dest);
                break;
            case ((int)5):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 5, dest);
                break;
            case ((int)6):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 6, dest);
                break;
            case ((int)7):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 7, dest);
                break;
            case ((int)8):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 8, dest);
                break;
            case ((int)9):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 9, dest);
                break;
            case ((int)10):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 10, dest);
                break;
            case ((int)11):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 11, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, x1);
                break;
        }

        // maxMember is written unconditionally, so a value of 0 still costs two bytes, 10 00.
        uint x2 = instance.maxMember;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(x2, dest);

        // A null list is skipped. Each entry is written as field 3 with tag byte 0x1A, followed by
        // its length-prefixed body.
        var channelInfos = instance.channelInfos;
        if (channelInfos != null)
        {
            foreach (var item in channelInfos)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                // Dispatches to the ChannelInfos overload of Write, which encodes the element
                // between the sub-item markers.
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes fields 1 to 3 in whatever order they arrive. The result code is range-checked, the
    /// member count is a plain unsigned varint, and channel entries are appended to any list the
    /// object already holds.
    /// </summary>
    private static global::elletra.FMChannelInfoRes Read(global::elletra.FMChannelInfoRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfoRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        x1 = (global::elletra.FM_RESULT_TYPE)source.ReadInt32();
                        switch (((int) x1)) {
                            case ((int)0): case ((int)1): case ((int)2): case ((int)3): case ((int)4): case ((int)5): case ((int)6): case ((int)7): case ((int)8): case ((int)9): case ((int)10): case ((int)11):
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::elletra.FM_RESULT_TYPE), ((int)x1));
                                break;
                        }
                        instance.FM_RESULT_TYPE = x1;
                        break;
                    }
                case 2:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfoRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // No range check applies: any 32-bit unsigned value is stored, with no
                        // relation enforced to the number of channel entries read.
                        uint x2 = source.ReadUInt32();
                        instance.maxMember = x2;
                        break;
                    }
                case 3:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfoRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        List<global::elletra.ChannelInfos> list_p3;
                        if (instance.channelInfos == null)
                            list_p3 = new List<global::elletra.ChannelInfos>();
                        else
                            list_p3 = (List<global::elletra.ChannelInfos>)instance.channelInfos;
                        // As with the member list, consecutive field-3 entries are drained in one
                        // pass. If a field-2 header falls between two runs, the outer switch comes
                        // back here for the second run.
                        int field_p3 = source.FieldNumber;
                        do
                        {
                             global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(source);
                             global::elletra.ChannelInfos item = Read((global::elletra.ChannelInfos)null, source);
                             global::ProtoBuf.ProtoReader.EndSubItem(tk, source);
                             list_p3.Add(item);
                        } while (source.TryReadFieldHeader(field_p3));

                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMChannelInfoRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMChannelInfoRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the decline flag as field 1 even when it is false, so true becomes 08 01 and false
    /// becomes 08 00.
    /// </summary>
    private static void Write(global::elletra.FMInviteDeniedReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMInviteDeniedReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMInviteDeniedReq), ((object) instance).GetType());
        bool x1 = instance.isInviteDenied;

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(x1, dest);

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// A missing field 1 leaves the flag as it was on the object passed in, or false on a newly
    /// created one.
    /// </summary>
    private static global::elletra.FMInviteDeniedReq Read(global::elletra.FMInviteDeniedReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMInviteDeniedReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        bool x1 = source.ReadBoolean();
                        instance.isInviteDenied = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMInviteDeniedReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMInviteDeniedReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// The invite-denied result type has only one accepted value, 0. Every successful write
    /// therefore emits 08 00 plus any extension data, and any other value throws.
    /// </summary>
    private static void Write(global::elletra.FMInviteDeniedRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMInviteDeniedRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMInviteDeniedRes), ((object) instance).GetType());
        global::elletra.FM_INVITE_DENIED_RESULT_TYPE x1 = instance.FM_INVITE_DENIED_RESULT_TYPE;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (((int) x1)) {
            case ((int)0):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 0, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, x1);
                break;
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Accepts only code 0 for field 1. On a fresh object, a message that omits field 1 and one
    /// that sends it decode to the same value, because the enum's default is also 0.
    /// </summary>
    private static global::elletra.FMInviteDeniedRes Read(global::elletra.FMInviteDeniedRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_INVITE_DENIED_RESULT_TYPE x1 = default(global::elletra.FM_INVITE_DENIED_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMInviteDeniedRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        x1 = (global::elletra.FM_INVITE_DENIED_RESULT_TYPE)source.ReadInt32();
                        switch (((int) x1)) {
                            case ((int)0):
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::elletra.FM_INVITE_DENIED_RESULT_TYPE), ((int)x1));
                                break;
                        }
                        instance.FM_INVITE_DENIED_RESULT_TYPE = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMInviteDeniedRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMInviteDeniedRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// The room-creation request has no known fields. Its encoding is only the extension data kept
    /// from an earlier read, or zero bytes for a newly constructed object.
    /// </summary>
    private static void Write(global::elletra.FMMakeRoomReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMMakeRoomReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMMakeRoomReq), ((object) instance).GetType());
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// With no known field numbers, every incoming field takes the default branch and is stored as
    /// extension data; an empty payload yields a fresh object.
    /// </summary>
    private static global::elletra.FMMakeRoomReq Read(global::elletra.FMMakeRoomReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMMakeRoomReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMMakeRoomReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Uses the same result-code encoding as the channel-list response, with field 1 as the only
    /// known field; codes outside 0 to 11 throw.
    /// </summary>
    private static void Write(global::elletra.FMMakeRoomRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMMakeRoomRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMMakeRoomRes), ((object) instance).GetType());
        global::elletra.FM_RESULT_TYPE x1 = instance.FM_RESULT_TYPE;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (((int) x1)) {
            case ((int)0):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 0, dest);
                break;
            case ((int)1):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 1, dest);
                break;
            case ((int)2):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 2, dest);
                break;
            case ((int)3):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 3, dest);
                break;
            case ((int)4):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 4, dest);
                break;
            case ((int)5):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 5, dest);
                break;
            case ((int)6):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 6, dest);
                break;
            case ((int)7):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 7, dest);
                break;
            case ((int)8):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 8, dest);
                break;
            case ((int)9):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 9, dest);
                break;
            case ((int)10):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 10, dest);
                break;
            case ((int)11):
                global::ProtoBuf.ProtoWriter.WriteInt32((int) 11, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, x1);
                break;
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes only the result code and throws for values outside 0 to 11; any other field number
    /// is kept for re-encoding.
    /// </summary>
    private static global::elletra.FMMakeRoomRes Read(global::elletra.FMMakeRoomRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMMakeRoomRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        x1 = (global::elletra.FM_RESULT_TYPE)source.ReadInt32();
                        switch (((int) x1)) {
                            case ((int)0): case ((int)1): case ((int)2): case ((int)3): case ((int)4): case ((int)5): case ((int)6): case ((int)7): case ((int)8): case ((int)9): case ((int)10): case ((int)11):
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::elletra.FM_RESULT_TYPE), ((int)x1));
                                break;
                        }
                        instance.FM_RESULT_TYPE = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMMakeRoomRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMMakeRoomRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the ready status as field 1 whether it is true or false, so a not-ready request goes
    /// out as 08 00 rather than as an empty message.
    /// </summary>
    private static void Write(global::elletra.FMReadyReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMReadyReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMReadyReq), ((object) instance).GetType());
        bool x1 = instance.readyStatus;

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(x1, dest);

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// If several field-1 entries arrive, each overwrites the previous one and the last value is
    /// kept; other fields go to extension data.
    /// </summary>
    private static global::elletra.FMReadyReq Read(global::elletra.FMReadyReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMReadyReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        bool x1 = source.ReadBoolean();
                        instance.readyStatus = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMReadyReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMReadyReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        // The caller receives the object it passed in when that was non-null, otherwise the one
        // created during decoding.
        return instance;
    }

}
