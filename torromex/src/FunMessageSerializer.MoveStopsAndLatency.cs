/*
 * Converts each battle message type to and from protobuf wire format, with one Write and one Read
 * overload per message or enum, picked by C# overload resolution on the static argument type.
 * Write puts field headers and values onto a ProtoWriter. It recurses into the UserTransform and
 * PeerLatencyInfos overloads inside length-prefixed sub-items, then ends by replaying any stored
 * extension data. Read loops over field headers from a ProtoReader and either creates the message
 * lazily or merges into one passed in. It keeps unrecognized fields as extension data so that a
 * later Write sends them back out. The enum overloads accept only the values 0 and 1 and throw on
 * anything else.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class FunMessageSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Returns the passed message with the wire fields merged into it, or a new MoveStopInfo when
    /// null is passed. Field 1 is time, field 2 is id and field 3 is the nested UserTransform. A
    /// scalar field that appears twice in the input keeps its last value.
    /// </summary>
    private static torromex.MoveStopInfo Read(torromex.MoveStopInfo message, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop; each positive result is a field number, for example 3 for the transform.
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The instance is created only once a field arrives, so a caller-supplied message is
            // kept and filled in rather than replaced.
            if (message == null) {
                message = new torromex.MoveStopInfo();
                // NoteObject registers the new instance with the reader as soon as it exists,
                // before any nested read runs.
                ProtoReader.NoteObject(message, reader);
            }
            switch (field) {
                case 1:
                    message.time = reader.ReadUInt64();
                    break;
                case 2:
                    message.id = reader.ReadUInt32();
                    break;
                case 3: {
                    // Passing the current transform makes the nested Read merge into it, so a
                    // second field 3 in the same payload updates the first object instead of
                    // starting a fresh one.
                    torromex.UserTransform current = message.UserTransform;
                    // StartSubItem reads the length prefix and limits the nested Read to those
                    // bytes; EndSubItem must follow with the same token so the reader leaves the
                    // sub-message.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    torromex.UserTransform transform = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Only a non-null result replaces the property, so a null return leaves the
                    // previous transform in place.
                    if (transform != null) {
                        message.UserTransform = transform;
                    }
                    break;
                }
                default:
                    // Unknown field numbers are kept on the message as extension data instead of
                    // being discarded, so the AppendExtensionData step in Write emits them again.
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        // An empty payload never enters the loop body, so this still returns a registered
        // MoveStopInfo with default field values; every path returns a non-null message.
        if (message == null) {
            message = new torromex.MoveStopInfo();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Writes the transform as field 1 only when it is set; a MoveStopReq with no transform
    /// produces no field bytes apart from any extension data.
    /// </summary>
    private static void Write(torromex.MoveStopReq message, ProtoWriter writer) {
        // An instance of a class derived from MoveStopReq throws through ThrowUnexpectedSubtype
        // before anything is written.
        if (message.GetType() != typeof(torromex.MoveStopReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.MoveStopReq), message.GetType());
        }
        torromex.UserTransform transform = message.UserTransform;
        if (transform != null) {
            // Field 1 uses wire type String, the length-delimited type for nested messages; the
            // header byte is (1 << 3) | 2 = 0x0A.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem sets up the length prefix and EndSubItem completes it once the nested
            // Write finishes, so the two calls must stay paired around it.
            SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
            Write(transform, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Extension data captured by an earlier Read is appended after the known fields, so
        // unknown fields come back out unchanged.
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Reads a MoveStopReq, whose only known field is 1, the nested UserTransform; every other
    /// field number goes to extension data. Merging and empty input work as in the MoveStopInfo
    /// reader.
    /// </summary>
    private static torromex.MoveStopReq Read(torromex.MoveStopReq message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.MoveStopReq();
                ProtoReader.NoteObject(message, reader);
            }
            if (field == 1) {
                torromex.UserTransform current = message.UserTransform;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                torromex.UserTransform transform = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                if (transform != null) {
                    message.UserTransform = transform;
                }
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            message = new torromex.MoveStopReq();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Time and id are always written, even when zero: a time of 0 still costs the header byte 0x08
    /// plus a value byte 0x00.
    /// </summary>
    private static void Write(torromex.MoveStopRightNowInfo message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.MoveStopRightNowInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.MoveStopRightNowInfo), message.GetType());
        }
        // The time is an unsigned varint, so a large uint64 can take up to ten bytes.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt64(message.time, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.id, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Same layout as MoveStopInfo without field 3: field 1 is read as a 64-bit time and field 2 as
    /// a 32-bit id.
    /// </summary>
    private static torromex.MoveStopRightNowInfo Read(torromex.MoveStopRightNowInfo message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.MoveStopRightNowInfo();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field) {
                case 1:
                    message.time = reader.ReadUInt64();
                    break;
                case 2:
                    message.id = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null) {
            message = new torromex.MoveStopRightNowInfo();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Only the id is written, under field number 2, the same number it has in
    /// MoveStopRightNowInfo; field 1 is never emitted.
    /// </summary>
    private static void Write(torromex.MoveStopRightNowReq message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.MoveStopRightNowReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.MoveStopRightNowReq), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.id, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }
    private static torromex.MoveStopRightNowReq Read(torromex.MoveStopRightNowReq message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.MoveStopRightNowReq();
                ProtoReader.NoteObject(message, reader);
            }
            // Field 2 is the only known field here; a field 1 in the input is not read as data and
            // goes to extension data instead.
            if (field == 2) {
                message.id = reader.ReadUInt32();
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            message = new torromex.MoveStopRightNowReq();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Writes the enum as field 1 itself, header included, so a caller must not write its own
    /// header first. The value is sent as its int, 0 or 1.
    /// </summary>
    private static void Write(torromex.OBJECT_TYPE value, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Only 0 and 1 are valid; for example (OBJECT_TYPE)2 reaches ThrowEnumException, and
        // nothing beyond the header is written.
        switch ((int)value) {
            case 0:
            case 1:
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
    /// <summary>
    /// The value parameter is unused: the result comes entirely from the next varint, so the reader
    /// must already be positioned on this field's value.
    /// </summary>
    private static torromex.OBJECT_TYPE Read(torromex.OBJECT_TYPE value, ProtoReader reader) {
        int wireValue = reader.ReadInt32();
        switch (wireValue) {
            case 0:
            case 1:
                return (torromex.OBJECT_TYPE)wireValue;
            default:
                // Out-of-range numbers such as 5 throw here instead of producing an undefined enum
                // value; the return below gives the method a value on every path.
                reader.ThrowEnumException(typeof(torromex.OBJECT_TYPE), wireValue);
                return default(torromex.OBJECT_TYPE);
        }
    }
    /// <summary>
    /// Writes the nested PeerLatencyInfos as field 1 when it is present; it is a single
    /// sub-message, not a repeated field.
    /// </summary>
    private static void Write(torromex.PeerLatencyInfo message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PeerLatencyInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PeerLatencyInfo), message.GetType());
        }
        torromex.PeerLatencyInfos infos = message.PeerLatencyInfos;
        if (infos != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(infos, writer);
            Write(infos, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// A second field 1 merges into the existing PeerLatencyInfos instead of adding another entry,
    /// because the property holds one object.
    /// </summary>
    private static torromex.PeerLatencyInfo Read(torromex.PeerLatencyInfo message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.PeerLatencyInfo();
                ProtoReader.NoteObject(message, reader);
            }
            if (field == 1) {
                torromex.PeerLatencyInfos current = message.PeerLatencyInfos;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                torromex.PeerLatencyInfos infos = Read(current, reader);
                ProtoReader.EndSubItem(token, reader);
                if (infos != null) {
                    message.PeerLatencyInfos = infos;
                }
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            message = new torromex.PeerLatencyInfo();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Always writes the slot index and latency as fields 1 and 2, even when zero. Both are
    /// unsigned varints: a latency of 300 encodes as the two bytes 0xAC 0x02, while values below
    /// 128 take one byte.
    /// </summary>
    private static void Write(torromex.PeerLatencyInfos message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PeerLatencyInfos)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PeerLatencyInfos), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.slotIndex, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.latency, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Field 1 fills slotIndex and field 2 fills latency; any other number is kept as extension
    /// data.
    /// </summary>
    private static torromex.PeerLatencyInfos Read(torromex.PeerLatencyInfos message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.PeerLatencyInfos();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field) {
                case 1:
                    message.slotIndex = reader.ReadUInt32();
                    break;
                case 2:
                    message.latency = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null) {
            message = new torromex.PeerLatencyInfos();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Carries only a latency value, as field 1; unlike PeerLatencyInfos it has no slot index.
    /// </summary>
    private static void Write(torromex.PeerLatencyReq message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PeerLatencyReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PeerLatencyReq), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.latency, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }
    private static torromex.PeerLatencyReq Read(torromex.PeerLatencyReq message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.PeerLatencyReq();
                ProtoReader.NoteObject(message, reader);
            }
            if (field == 1) {
                message.latency = reader.ReadUInt32();
            } else {
                reader.AppendExtensionData(message);
            }
        }
        if (message == null) {
            message = new torromex.PeerLatencyReq();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// PingReq has no known fields, so the output is only the extension data captured by an earlier
    /// Read, and is empty otherwise.
    /// </summary>
    private static void Write(torromex.PingReq message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PingReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PingReq), message.GetType());
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Every incoming field is unknown here and is stored as extension data; an empty payload still
    /// yields a new PingReq.
    /// </summary>
    private static torromex.PingReq Read(torromex.PingReq message, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (message == null) {
                message = new torromex.PingReq();
                ProtoReader.NoteObject(message, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            message = new torromex.PingReq();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Same empty layout as PingReq: only extension data is written.
    /// </summary>
    private static void Write(torromex.PongRes message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PongRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PongRes), message.GetType());
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Works like the PingReq reader: all incoming fields become extension data, and null is never
    /// returned.
    /// </summary>
    private static torromex.PongRes Read(torromex.PongRes message, ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (message == null) {
                message = new torromex.PongRes();
                ProtoReader.NoteObject(message, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null) {
            message = new torromex.PongRes();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// The transform goes out as field 1 only when set, but isStop is always written as field 2, so
    /// false still costs two bytes, 0x10 0x00.
    /// </summary>
    private static void Write(torromex.PositionUpdateReq message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PositionUpdateReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PositionUpdateReq), message.GetType());
        }
        torromex.UserTransform transform = message.UserTransform;
        if (transform != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
            Write(transform, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.isStop, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Field 1 merges into the existing UserTransform and field 2 sets isStop; the loop accepts
    /// them in either order.
    /// </summary>
    private static torromex.PositionUpdateReq Read(torromex.PositionUpdateReq message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.PositionUpdateReq();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field) {
                case 1: {
                    torromex.UserTransform current = message.UserTransform;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    torromex.UserTransform transform = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (transform != null) {
                        message.UserTransform = transform;
                    }
                    break;
                }
                case 2:
                    message.isStop = reader.ReadBoolean();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null) {
            message = new torromex.PositionUpdateReq();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Always writes slotIndex and progressValue as fields 1 and 2, in the same layout as
    /// PeerLatencyInfos with a progress value in place of latency.
    /// </summary>
    private static void Write(torromex.ProgressInfos message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.ProgressInfos)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.ProgressInfos), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.slotIndex, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.progressValue, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Field 1 fills slotIndex and field 2 fills progressValue; any other field goes to extension
    /// data.
    /// </summary>
    private static torromex.ProgressInfos Read(torromex.ProgressInfos message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.ProgressInfos();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field) {
                case 1:
                    message.slotIndex = reader.ReadUInt32();
                    break;
                case 2:
                    message.progressValue = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null) {
            message = new torromex.ProgressInfos();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Same contract as the OBJECT_TYPE writer: it writes its own field-1 header and accepts only 0
    /// and 1.
    /// </summary>
    private static void Write(torromex.PVP_ACCESS_RESULT_TYPE value, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch ((int)value) {
            case 0:
            case 1:
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
    /// <summary>
    /// Accepts only 0 and 1 from the wire and throws on anything else; the value parameter is not
    /// consulted.
    /// </summary>
    private static torromex.PVP_ACCESS_RESULT_TYPE Read(torromex.PVP_ACCESS_RESULT_TYPE value, ProtoReader reader) {
        int wireValue = reader.ReadInt32();
        switch (wireValue) {
            case 0:
            case 1:
                return (torromex.PVP_ACCESS_RESULT_TYPE)wireValue;
            default:
                reader.ThrowEnumException(typeof(torromex.PVP_ACCESS_RESULT_TYPE), wireValue);
                return default(torromex.PVP_ACCESS_RESULT_TYPE);
        }
    }
    /// <summary>
    /// The strings are written only when non-null, so a null token or id is simply absent on the
    /// wire.
    /// </summary>
    private static void Write(torromex.PVP_AccessReq message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PVP_AccessReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PVP_AccessReq), message.GetType());
        }
        // Field 1 carries the token as a length-delimited UTF-8 string with header byte 0x0A;
        // field 2 carries the id the same way with header 0x12.
        string token = message.token;
        if (token != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(token, writer);
        }
        string id = message.id;
        if (id != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Field 1 sets token and field 2 sets id; the null checks mean a null result leaves any string
    /// already on a message passed in for merging unchanged.
    /// </summary>
    private static torromex.PVP_AccessReq Read(torromex.PVP_AccessReq message, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (message == null) {
                message = new torromex.PVP_AccessReq();
                ProtoReader.NoteObject(message, reader);
            }
            string text;
            switch (field) {
                case 1:
                    text = reader.ReadString();
                    if (text != null) {
                        message.token = text;
                    }
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) {
                        message.id = text;
                    }
                    break;
                default:
                    reader.AppendExtensionData(message);
                    break;
            }
        }
        if (message == null) {
            message = new torromex.PVP_AccessReq();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Writes the result enum, matchEndTime and the four following numbers on every call, even when
    /// they are zero; only towerHPs can be absent.
    /// </summary>
    private static void Write(torromex.PVP_AccessRes message, ProtoWriter writer) {
        if (message.GetType() != typeof(torromex.PVP_AccessRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(torromex.PVP_AccessRes), message.GetType());
        }
        // The enum is written inline instead of through the PVP_ACCESS_RESULT_TYPE overload, with
        // the same rule: only 0 and 1 pass, and anything else throws after the field-1 header.
        torromex.PVP_ACCESS_RESULT_TYPE result = message.PVP_ACCESS_RESULT_TYPE;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch ((int)result) {
            case 0:
            case 1:
                ProtoWriter.WriteInt32((int)result, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, result);
                break;
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt64(message.matchEndTime, writer);
        // towerHPs is a repeated field written unpacked: each element gets its own field-3 header,
        // so [100, 250] becomes 0x18 0x64 0x18 0xFA 0x01. A null or empty list writes nothing.
        List<uint> towerHPs = message.towerHPs;
        if (towerHPs != null) {
            foreach (uint hp in towerHPs) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(hp, writer);
            }
        }
        // Fields 4 to 7 follow in a fixed order; protobuf readers match fields by number, so the
        // order only decides the exact output bytes.
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.characterResponseTime, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.mapID, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.statusDescCooltime, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(message.loadingTime, writer);
        // Extension data is appended last, after field 7, so fields unknown to this type follow
        // all the known ones.
        ProtoWriter.AppendExtensionData(message, writer);
    }
}
