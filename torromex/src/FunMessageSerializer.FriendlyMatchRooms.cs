/*
 * Encodes and decodes the friendly-match room messages (ready, room, invite, kick, server-info and
 * slot messages) for protobuf-net by hand, in the same way as the pieces around it: each Write
 * rejects a derived type, emits the known fields in field-number order and appends kept unknown
 * fields; each Read loops over field headers, creates the object on the first field and returns one
 * even for empty input. Also the GM_MATCH_RESULT enum on its own, as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class FunMessageSerializer : global::ProtoBuf.Meta.TypeModel {

    /// <summary>
    /// Writes the result code as field 1 and the ready flag now in force as field 2; both are always
    /// emitted, so a success with the flag off is 08 00 10 00.
    /// </summary>
    private static void Write(global::elletra.FMReadyRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMReadyRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMReadyRes), ((object) instance).GetType());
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
        bool x2 = instance.readyStatus;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(x2, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes the result code, range-checked against 0 to 11, and the ready flag.
    /// </summary>
    private static global::elletra.FMReadyRes Read(global::elletra.FMReadyRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMReadyRes();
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
                            instance = new global::elletra.FMReadyRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        bool x2 = source.ReadBoolean();
                        instance.readyStatus = x2;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMReadyRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMReadyRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes each room member as one length-delimited field-1 entry; an empty list gives an empty
    /// message.
    /// </summary>
    private static void Write(global::elletra.FMRoomInfo instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomInfo), ((object) instance).GetType());
        var RoomUsers = instance.RoomUsers;
        if (RoomUsers != null)
        {
            foreach (var item in RoomUsers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Appends every field-1 entry, decoded through the RoomUsers overload, to the list the object
    /// holds.
    /// </summary>
    private static global::elletra.FMRoomInfo Read(global::elletra.FMRoomInfo instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        List<global::elletra.RoomUsers> list_p1 = instance.RoomUsers;
                        int field_p1 = source.FieldNumber;
                        do
                        {
                             global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(source);
                             global::elletra.RoomUsers item = Read((global::elletra.RoomUsers)null, source);
                             global::ProtoBuf.ProtoReader.EndSubItem(tk, source);
                             list_p1.Add(item);
                        } while (source.TryReadFieldHeader(field_p1));

                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the answer flag as field 1 even when it is false: 08 01 accepts, 08 00 refuses.
    /// </summary>
    private static void Write(global::elletra.FMRoomInviteAnswerReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomInviteAnswerReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomInviteAnswerReq), ((object) instance).GetType());
        bool x1 = instance.isAgreed;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(x1, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as the answer flag.
    /// </summary>
    private static global::elletra.FMRoomInviteAnswerReq Read(global::elletra.FMRoomInviteAnswerReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteAnswerReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        bool x1 = source.ReadBoolean();
                        instance.isAgreed = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteAnswerReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomInviteAnswerReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the result code as field 1, then one field-2 sub-item for each member of the room that
    /// was joined.
    /// </summary>
    private static void Write(global::elletra.FMRoomInviteAnswerRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomInviteAnswerRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomInviteAnswerRes), ((object) instance).GetType());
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
        var RoomUsers = instance.RoomUsers;
        if (RoomUsers != null)
        {
            foreach (var item in RoomUsers)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes the result code, range-checked against 0 to 11, and appends the room members of field
    /// 2 to the list the object holds.
    /// </summary>
    private static global::elletra.FMRoomInviteAnswerRes Read(global::elletra.FMRoomInviteAnswerRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteAnswerRes();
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
                            instance = new global::elletra.FMRoomInviteAnswerRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        List<global::elletra.RoomUsers> list_p2 = instance.RoomUsers;
                        int field_p2 = source.FieldNumber;
                        do
                        {
                             global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(source);
                             global::elletra.RoomUsers item = Read((global::elletra.RoomUsers)null, source);
                             global::ProtoBuf.ProtoReader.EndSubItem(tk, source);
                             list_p2.Add(item);
                        } while (source.TryReadFieldHeader(field_p2));

                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteAnswerRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomInviteAnswerRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the inviting master's name as field 1; a null name writes nothing.
    /// </summary>
    private static void Write(global::elletra.FMRoomInviteByMasterRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomInviteByMasterRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomInviteByMasterRes), ((object) instance).GetType());
        string x1 = instance.name;
        if (x1 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(x1, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as the inviting master's name.
    /// </summary>
    private static global::elletra.FMRoomInviteByMasterRes Read(global::elletra.FMRoomInviteByMasterRes instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteByMasterRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        string x1 = source.ReadString();
                        if (x1 != null) {
                            instance.name = x1;
                        }
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteByMasterRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomInviteByMasterRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the name of the player who refused as field 1; a null name writes nothing.
    /// </summary>
    private static void Write(global::elletra.FMRoomInviteRejectRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomInviteRejectRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomInviteRejectRes), ((object) instance).GetType());
        string x1 = instance.name;
        if (x1 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(x1, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as the name of the player who refused.
    /// </summary>
    private static global::elletra.FMRoomInviteRejectRes Read(global::elletra.FMRoomInviteRejectRes instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteRejectRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        string x1 = source.ReadString();
                        if (x1 != null) {
                            instance.name = x1;
                        }
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteRejectRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomInviteRejectRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the invited player's id as field 1 even when it is zero.
    /// </summary>
    private static void Write(global::elletra.FMRoomInviteReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomInviteReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomInviteReq), ((object) instance).GetType());
        uint x1 = instance.pid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(x1, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as the invited player's id.
    /// </summary>
    private static global::elletra.FMRoomInviteReq Read(global::elletra.FMRoomInviteReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        uint x1 = source.ReadUInt32();
                        instance.pid = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomInviteReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the result code as field 1; anything outside 0 to 11 throws.
    /// </summary>
    private static void Write(global::elletra.FMRoomInviteRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomInviteRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomInviteRes), ((object) instance).GetType());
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
    /// Decodes the result code of field 1, range-checked against 0 to 11.
    /// </summary>
    private static global::elletra.FMRoomInviteRes Read(global::elletra.FMRoomInviteRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomInviteRes();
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
                            instance = new global::elletra.FMRoomInviteRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomInviteRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the removed player's id as field 1 even when it is zero.
    /// </summary>
    private static void Write(global::elletra.FMRoomKickedByMasterInfo instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomKickedByMasterInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomKickedByMasterInfo), ((object) instance).GetType());
        uint x1 = instance.pid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(x1, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as the removed player's id.
    /// </summary>
    private static global::elletra.FMRoomKickedByMasterInfo Read(global::elletra.FMRoomKickedByMasterInfo instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomKickedByMasterInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        uint x1 = source.ReadUInt32();
                        instance.pid = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomKickedByMasterInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomKickedByMasterInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the id of the player to remove as field 1 even when it is zero.
    /// </summary>
    private static void Write(global::elletra.FMRoomKickReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomKickReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomKickReq), ((object) instance).GetType());
        uint x1 = instance.pid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(x1, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as the id of the player to remove.
    /// </summary>
    private static global::elletra.FMRoomKickReq Read(global::elletra.FMRoomKickReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomKickReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        uint x1 = source.ReadUInt32();
                        instance.pid = x1;
                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomKickReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomKickReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the result code as field 1; anything outside 0 to 11 throws.
    /// </summary>
    private static void Write(global::elletra.FMRoomKickRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMRoomKickRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMRoomKickRes), ((object) instance).GetType());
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
    /// Decodes the result code of field 1, range-checked against 0 to 11.
    /// </summary>
    private static global::elletra.FMRoomKickRes Read(global::elletra.FMRoomKickRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMRoomKickRes();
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
                            instance = new global::elletra.FMRoomKickRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMRoomKickRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Has no fields of its own, so only kept extension data is written.
    /// </summary>
    private static void Write(global::elletra.FMServerInfoReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMServerInfoReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMServerInfoReq), ((object) instance).GetType());
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Keeps every field it meets as extension data and always returns an object.
    /// </summary>
    private static global::elletra.FMServerInfoReq Read(global::elletra.FMServerInfoReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMServerInfoReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMServerInfoReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the result code as field 1, then one field-2 sub-item per server.
    /// </summary>
    private static void Write(global::elletra.FMServerInfoRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMServerInfoRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMServerInfoRes), ((object) instance).GetType());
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
        var ServerInfos = instance.ServerInfos;
        if (ServerInfos != null)
        {
            foreach (var item in ServerInfos)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes the result code, range-checked against 0 to 11, and appends the servers of field 2 to
    /// the list the object holds.
    /// </summary>
    private static global::elletra.FMServerInfoRes Read(global::elletra.FMServerInfoRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMServerInfoRes();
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
                            instance = new global::elletra.FMServerInfoRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        List<global::elletra.ServerInfos> list_p2 = instance.ServerInfos;
                        int field_p2 = source.FieldNumber;
                        do
                        {
                             global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(source);
                             global::elletra.ServerInfos item = Read((global::elletra.ServerInfos)null, source);
                             global::ProtoBuf.ProtoReader.EndSubItem(tk, source);
                             list_p2.Add(item);
                        } while (source.TryReadFieldHeader(field_p2));

                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMServerInfoRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMServerInfoRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes each slot move as one length-delimited field-1 entry.
    /// </summary>
    private static void Write(global::elletra.FMSetRoomSlotInfo instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMSetRoomSlotInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMSetRoomSlotInfo), ((object) instance).GetType());
        var RoomSlot = instance.RoomSlot;
        if (RoomSlot != null)
        {
            foreach (var item in RoomSlot)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Appends every field-1 entry, decoded through the RoomSlot overload, to the list the object
    /// holds.
    /// </summary>
    private static global::elletra.FMSetRoomSlotInfo Read(global::elletra.FMSetRoomSlotInfo instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMSetRoomSlotInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        List<global::elletra.RoomSlot> list_p1 = instance.RoomSlot;
                        int field_p1 = source.FieldNumber;
                        do
                        {
                             global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(source);
                             global::elletra.RoomSlot item = Read((global::elletra.RoomSlot)null, source);
                             global::ProtoBuf.ProtoReader.EndSubItem(tk, source);
                             list_p1.Add(item);
                        } while (source.TryReadFieldHeader(field_p1));

                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMSetRoomSlotInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMSetRoomSlotInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes each requested slot move as one length-delimited field-1 entry.
    /// </summary>
    private static void Write(global::elletra.FMSetRoomSlotReq instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMSetRoomSlotReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMSetRoomSlotReq), ((object) instance).GetType());
        var RoomSlot = instance.RoomSlot;
        if (RoomSlot != null)
        {
            foreach (var item in RoomSlot)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Appends every field-1 entry, decoded through the RoomSlot overload, to the list the object
    /// holds.
    /// </summary>
    private static global::elletra.FMSetRoomSlotReq Read(global::elletra.FMSetRoomSlotReq instance, global::ProtoBuf.ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMSetRoomSlotReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        List<global::elletra.RoomSlot> list_p1 = instance.RoomSlot;
                        int field_p1 = source.FieldNumber;
                        do
                        {
                             global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(source);
                             global::elletra.RoomSlot item = Read((global::elletra.RoomSlot)null, source);
                             global::ProtoBuf.ProtoReader.EndSubItem(tk, source);
                             list_p1.Add(item);
                        } while (source.TryReadFieldHeader(field_p1));

                        break;
                    }
                default:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMSetRoomSlotReq();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMSetRoomSlotReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the result code as field 1; anything outside 0 to 11 throws.
    /// </summary>
    private static void Write(global::elletra.FMSetRoomSlotRes instance, global::ProtoBuf.ProtoWriter dest) {
        if (((object) instance).GetType() != typeof(global::elletra.FMSetRoomSlotRes)) TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMSetRoomSlotRes), ((object) instance).GetType());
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
    /// Decodes the result code of field 1, range-checked against 0 to 11.
    /// </summary>
    private static global::elletra.FMSetRoomSlotRes Read(global::elletra.FMSetRoomSlotRes instance, global::ProtoBuf.ProtoReader source) {
        global::elletra.FM_RESULT_TYPE x1 = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    {
                        if (instance == null) {
                            instance = new global::elletra.FMSetRoomSlotRes();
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
                            instance = new global::elletra.FMSetRoomSlotRes();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        break;
                    }
            }
        }
        if (instance == null) {
            instance = new global::elletra.FMSetRoomSlotRes();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the match result as field 1: win is 0 and lose is 1; any other value throws.
    /// </summary>
    private static void Write(global::elletra.GM_MATCH_RESULT obj, global::ProtoBuf.ProtoWriter dest) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (obj) {
            case global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_WIN:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_LOSE:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                break;
        }
    }
    /// <summary>
    /// Reads a match result number: 0 is win and 1 is lose; any other number throws.
    /// </summary>
    private static global::elletra.GM_MATCH_RESULT Read(global::elletra.GM_MATCH_RESULT value, global::ProtoBuf.ProtoReader source) {
        global::elletra.GM_MATCH_RESULT result = default(global::elletra.GM_MATCH_RESULT);
        int num = source.ReadInt32();
        switch (num) {
            case 0:
                result = global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_WIN;
                break;
            case 1:
                result = global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_LOSE;
                break;
            default:
                source.ThrowEnumException(typeof(global::elletra.GM_MATCH_RESULT), num);
                break;
        }
        return result;
    }
}
