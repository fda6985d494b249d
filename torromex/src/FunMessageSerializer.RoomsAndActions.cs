/*
 * Converts room, server and action messages and their enums to and from the protocol buffer wire
 * format, using protobuf-net's low-level ProtoWriter and ProtoReader. Each message type has a
 * Write that emits its known fields in ascending field-number order and then re-emits any unknown
 * fields kept on the object. Each also has a Read that loops over field headers, creates the
 * target object lazily and stores unrecognised fields as extension data. Enum values are mapped
 * member by member to fixed wire integers, so Write and Read must keep the same table, and any
 * value outside it throws. The message writers and readers repeat these enum tables inline rather
 * than calling the standalone enum methods, so a mapping change has to be made in every copy.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
public sealed partial class FunMessageSerializer : TypeModel
{
    /// <summary>
    /// Writes a bare ROOM_USER_STATUS as field 1 with varint wire type, so the header byte is (1
    /// &lt;&lt; 3) | 0 = 0x08, followed by the mapped integer; JOINED therefore goes out as the
    /// bytes 0x08 0x01.
    /// </summary>
    private static void Write(elletra.ROOM_USER_STATUS obj, ProtoBuf.ProtoWriter writer) 
    {
        // The header is written before the switch checks the value, so an invalid enum throws with
        // the header already in the writer's output.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // The wire number comes from this explicit table and not from the enum's underlying value,
        // so only editing these literals changes the bytes that are sent.
        switch(obj)
        {
            case elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_NONE:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_JOINED:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            case elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_OUT:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            break;
            // Any value outside the three named members, such as an integer 5 cast to the enum,
            // stops the write with an enum exception rather than sending an unknown number.
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
            break;
        }
    }
    /// <summary>
    /// Reads only the varint value and no field header, so the header has to be consumed before
    /// this call; the obj argument plays no part, and the result depends solely on the integer
    /// read.
    /// </summary>
    private static elletra.ROOM_USER_STATUS Read(elletra.ROOM_USER_STATUS obj, ProtoBuf.ProtoReader reader) 
    {
        elletra.ROOM_USER_STATUS x = default(elletra.ROOM_USER_STATUS);
        int tag = reader.ReadInt32();
        switch(tag)
        {
            case (int)(0):
                x = elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_NONE;
            break;
            case (int)(1):
                x = elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_JOINED;
            break;
            case (int)(2):
                x = elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_OUT;
            break;
            // A wire value outside 0 to 2, for example 3, throws instead of being mapped to some
            // default member.
            default:
                reader.ThrowEnumException(typeof(elletra.ROOM_USER_STATUS), tag);
            break;
        }
        return x;
    }
    /// <summary>
    /// Emits fromIndex as field 1 and toIndex as field 2, both as unsigned varints and both always
    /// written even when zero: fromIndex 0 and toIndex 3 encode as 0x08 0x00 0x10 0x03, followed by
    /// any stored unknown fields.
    /// </summary>
    private static void Write(elletra.RoomSlot ser, ProtoBuf.ProtoWriter writer) 
    {
        // Only an instance of exactly this type is accepted, since only this type's fields are
        // written here; a subclass instance throws through ThrowUnexpectedSubtype, and a null ser
        // already fails at GetType with a NullReferenceException.
        if(((object)ser).GetType() != typeof(elletra.RoomSlot))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.RoomSlot), ((object)ser).GetType());
        }
        // The cast to uint sends fromIndex as an unsigned varint, so values below 128 take one
        // byte and 128 takes two, 0x80 0x01.
        uint val1 = (uint)ser.fromIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        uint val2 = (uint)ser.toIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val2, writer);
        // Unknown fields that Read stored through AppendExtensionData are re-emitted after the
        // known ones, so a message can pass through this code without losing fields it does not
        // understand.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)ser, writer);
    }
    /// <summary>
    /// Merges wire fields into ser, or into a new RoomSlot when ser is null; the object is created
    /// on the first field header and passed to NoteObject before any member is set, and the
    /// trailing check covers an empty message, so the result is never null.
    /// </summary>
    private static elletra.RoomSlot Read(elletra.RoomSlot ser, ProtoBuf.ProtoReader reader)
    {
        int token;
        // ReadFieldHeader yields the next field number and 0 at the end of the message, which ends
        // the loop; a field number repeated on the wire overwrites the earlier value, so the last
        // one wins.
        while((token = reader.ReadFieldHeader()) > 0)
        switch(token)
        {
            case 1:
            {
                // Each case creates the object itself before assigning, because ser may still be
                // null when the first field arrives.
                if(ser == null)
                {
                    elletra.RoomSlot z_ = new elletra.RoomSlot();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.fromIndex = xx;
                break;
            }
            case 2:
            {
                if(ser == null)
                {
                    elletra.RoomSlot z_ = new elletra.RoomSlot();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.toIndex = xx;
                break;
            }
            // Any other field number is kept as extension data on the object instead of being
            // skipped, so Write can send it back out.
            default:
            {
                if(ser == null)
                {
                    elletra.RoomSlot z_ = new elletra.RoomSlot();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }reader.AppendExtensionData(ser);
                break;
            }
        }
        // Reached with ser still null only when the loop saw no fields at all, for example a
        // zero-length message, so an empty RoomSlot is returned with its members at their
        // constructed values.
        if(ser == null)
        {
            elletra.RoomSlot z_ = new elletra.RoomSlot();
            ProtoBuf.ProtoReader.NoteObject(z_, reader);
            ser = z_;
        }return ser;
    }
    /// <summary>
    /// Writes fields 1 to 9 in order; every field is always emitted except name, which is left out
    /// entirely when null, so on reading, a null name and an absent one look the same.
    /// </summary>
    private static void Write(elletra.RoomUsers ser, ProtoBuf.ProtoWriter writer) 
    {
        if(((object)ser).GetType() != typeof(elletra.RoomUsers))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.RoomUsers), ((object)ser).GetType());
        }
        uint val1 = (uint)ser.pid;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        // A null name writes nothing, while an empty string still writes header 0x12, that is (2
        // << 3) | 2 for length-delimited, followed by a zero length byte.
        string val2 = (string)ser.name;
        if(val2 == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(val2, writer);
        }
        uint val3 = (uint)ser.level;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val3, writer);
        uint val4 = (uint)ser.jobCode;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val4, writer);
        uint val5 = (uint)ser.guildID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val5, writer);
        uint val6 = (uint)ser.guildMarkVersion;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val6, writer);
        uint val7 = (uint)ser.slotIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val7, writer);
        // isReady is written under field 8, header 0x40, as a varint 0 or 1.
        bool val8 = (bool)ser.isReady;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteBoolean(val8, writer);
        // The status uses the same table as the standalone ROOM_USER_STATUS writer, repeated
        // inline; field 9's header is 0x48, so OUT encodes as 0x48 0x02.
        elletra.ROOM_USER_STATUS val9 = (elletra.ROOM_USER_STATUS)ser.ROOM_USER_STATUS;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        switch(val9)
        {
            case elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_NONE:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_JOINED:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            case elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_OUT:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, val9);
            break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)ser, writer);
    }
    /// <summary>
    /// Follows the same lazy-creation and merge pattern as the RoomSlot reader, with one case per
    /// field number 1 to 9; fields missing from the input leave the existing values of a passed-in
    /// ser untouched.
    /// </summary>
    private static elletra.RoomUsers Read(elletra.RoomUsers ser, ProtoBuf.ProtoReader reader)
    {
        int token;
        while((token = reader.ReadFieldHeader()) > 0)
        switch(token)
        {
            case 1:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.pid = xx;
                break;
            }
            case 2:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }string xx = (string)reader.ReadString();
                // The result of ReadString is checked for null before assignment, so name is only
                // overwritten when a string was actually read; an empty string from the wire is
                // still assigned.
                if(xx != null)
                {
                    ser.name = xx;
                }
                break;
            }
            case 3:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.level = xx;
                break;
            }
            case 4:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.jobCode = xx;
                break;
            }
            case 5:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.guildID = xx;
                break;
            }
            case 6:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.guildMarkVersion = xx;
                break;
            }
            case 7:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.slotIndex = xx;
                break;
            }
            case 8:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }bool xx = (bool)reader.ReadBoolean();
                ser.isReady = xx;
                break;
            }
            case 9:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }int tag = reader.ReadInt32();
                elletra.ROOM_USER_STATUS x = default(elletra.ROOM_USER_STATUS);
                // An unknown status number throws here and aborts reading the whole RoomUsers,
                // rather than falling into the extension-data branch, which handles only unknown
                // field numbers.
                switch(tag)
                {
                    case (int)(0):
                        x = elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_NONE;
                    break;
                    case (int)(1):
                        x = elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_JOINED;
                    break;
                    case (int)(2):
                        x = elletra.ROOM_USER_STATUS.ROOM_USER_STATUS_OUT;
                    break;
                    default:
                        reader.ThrowEnumException(typeof(elletra.ROOM_USER_STATUS), tag);
                    break;
                }elletra.ROOM_USER_STATUS typed_x = (elletra.ROOM_USER_STATUS)x;
                ser.ROOM_USER_STATUS = typed_x;
                break;
            }
            default:
            {
                if(ser == null)
                {
                    elletra.RoomUsers z_ = new elletra.RoomUsers();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }reader.AppendExtensionData(ser);
                break;
            }
        }
        // As in the RoomSlot reader, a message with no fields still yields a fresh instance.
        if(ser == null)
        {
            elletra.RoomUsers z_ = new elletra.RoomUsers();
            ProtoBuf.ProtoReader.NoteObject(z_, reader);
            ser = z_;
        }return ser;
    }
    /// <summary>
    /// Writes serverIndex as field 1 and userComplexity as field 2, with Low, Middle and High
    /// mapped to 0, 1 and 2, so index 4 with High encodes as 0x08 0x04 0x10 0x02 before any stored
    /// unknown fields.
    /// </summary>
    private static void Write(elletra.ServerInfos ser, ProtoBuf.ProtoWriter writer) 
    {
        if(((object)ser).GetType() != typeof(elletra.ServerInfos))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(elletra.ServerInfos), ((object)ser).GetType());
        }
        uint val1 = (uint)ser.serverIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        elletra.UserComplexity val2 = (elletra.UserComplexity)ser.userComplexity;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        switch(val2)
        {
            case elletra.UserComplexity.Low:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case elletra.UserComplexity.Middle:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            case elletra.UserComplexity.High:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            break;
            default:
                // A UserComplexity value outside the three named members throws rather than being
                // written.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, val2);
            break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)ser, writer);
    }
    /// <summary>
    /// Rebuilds ServerInfos with the same lazy creation as the other readers; field 2 is decoded
    /// through the inline UserComplexity table.
    /// </summary>
    private static elletra.ServerInfos Read(elletra.ServerInfos ser, ProtoBuf.ProtoReader reader)
    {
        int token;
        while((token = reader.ReadFieldHeader()) > 0)
        switch(token)
        {
            case 1:
            {
                if(ser == null)
                {
                    elletra.ServerInfos z_ = new elletra.ServerInfos();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.serverIndex = xx;
                break;
            }
            case 2:
            {
                if(ser == null)
                {
                    elletra.ServerInfos z_ = new elletra.ServerInfos();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }int tag = reader.ReadInt32();
                elletra.UserComplexity x = default(elletra.UserComplexity);
                // Wire values 0 to 2 map back to Low, Middle and High and anything else throws, so
                // this table has to stay the inverse of the one in the writer.
                switch(tag)
                {
                    case (int)(0):
                        x = elletra.UserComplexity.Low;
                    break;
                    case (int)(1):
                        x = elletra.UserComplexity.Middle;
                    break;
                    case (int)(2):
                        x = elletra.UserComplexity.High;
                    break;
                    default:
                        reader.ThrowEnumException(typeof(elletra.UserComplexity), tag);
                    break;
                }elletra.UserComplexity typed_x = (elletra.UserComplexity)x;
                ser.userComplexity = typed_x;
                break;
            }
            default:
            {
                if(ser == null)
                {
                    elletra.ServerInfos z_ = new elletra.ServerInfos();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }reader.AppendExtensionData(ser);
                break;
            }
        }
        if(ser == null)
        {
            elletra.ServerInfos z_ = new elletra.ServerInfos();
            ProtoBuf.ProtoReader.NoteObject(z_, reader);
            ser = z_;
        }return ser;
    }
    /// <summary>
    /// Standalone writer for a UserComplexity, emitted as field 1, header 0x08, followed by 0, 1 or
    /// 2; Middle becomes 0x08 0x01.
    /// </summary>
    private static void Write(elletra.UserComplexity obj, ProtoBuf.ProtoWriter writer) 
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case elletra.UserComplexity.Low:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case elletra.UserComplexity.Middle:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            case elletra.UserComplexity.High:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
            break;
        }
    }
    /// <summary>
    /// Reads only the varint, with no header, and maps 0, 1 and 2 back to Low, Middle and High; the
    /// obj argument is not consulted.
    /// </summary>
    private static elletra.UserComplexity Read(elletra.UserComplexity obj, ProtoBuf.ProtoReader reader) 
    {
        elletra.UserComplexity x = default(elletra.UserComplexity);
        int tag = reader.ReadInt32();
        switch(tag)
        {
            case (int)(0):
                x = elletra.UserComplexity.Low;
            break;
            case (int)(1):
                x = elletra.UserComplexity.Middle;
            break;
            case (int)(2):
                x = elletra.UserComplexity.High;
            break;
            default:
                reader.ThrowEnumException(typeof(elletra.UserComplexity), tag);
            break;
        }
        return x;
    }
    /// <summary>
    /// ACTION_TYPE has two wire values, METAMORPHOSIS as 0 and BUFF as 1, written under field 1 so
    /// that BUFF becomes 0x08 0x01; any other value throws.
    /// </summary>
    private static void Write(torromex.ACTION_TYPE obj, ProtoBuf.ProtoWriter writer) 
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case torromex.ACTION_TYPE.ACTION_TYPE_BUFF:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
            break;
        }
    }
    /// <summary>
    /// Inverse of the writer above: 0 and 1 map back to the two members, and any other number,
    /// negative or 2 and up, throws.
    /// </summary>
    private static torromex.ACTION_TYPE Read(torromex.ACTION_TYPE obj, ProtoBuf.ProtoReader reader) 
    {
        torromex.ACTION_TYPE x = default(torromex.ACTION_TYPE);
        int tag = reader.ReadInt32();
        switch(tag)
        {
            case (int)(0):
                x = torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS;
            break;
            case (int)(1):
                x = torromex.ACTION_TYPE.ACTION_TYPE_BUFF;
            break;
            default:
                reader.ThrowEnumException(typeof(torromex.ACTION_TYPE), tag);
            break;
        }
        return x;
    }
    /// <summary>
    /// ActionFailRes carries a single field, the action type as field 1, followed by any unknown
    /// fields kept from an earlier read.
    /// </summary>
    private static void Write(torromex.ActionFailRes ser, ProtoBuf.ProtoWriter writer) 
    {
        if(((object)ser).GetType() != typeof(torromex.ActionFailRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(torromex.ActionFailRes), ((object)ser).GetType());
        }
        torromex.ACTION_TYPE val1 = (torromex.ACTION_TYPE)ser.ACTION_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch(val1)
        {
            case torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case torromex.ACTION_TYPE.ACTION_TYPE_BUFF:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, val1);
            break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)ser, writer);
    }
    /// <summary>
    /// Only field 1 is recognised; every other field becomes extension data, and an empty input
    /// still yields a new ActionFailRes.
    /// </summary>
    private static torromex.ActionFailRes Read(torromex.ActionFailRes ser, ProtoBuf.ProtoReader reader)
    {
        int token;
        while((token = reader.ReadFieldHeader()) > 0)
        switch(token)
        {
            case 1:
            {
                if(ser == null)
                {
                    torromex.ActionFailRes z_ = new torromex.ActionFailRes();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }int tag = reader.ReadInt32();
                torromex.ACTION_TYPE x = default(torromex.ACTION_TYPE);
                switch(tag)
                {
                    case (int)(0):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS;
                    break;
                    case (int)(1):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_BUFF;
                    break;
                    default:
                        reader.ThrowEnumException(typeof(torromex.ACTION_TYPE), tag);
                    break;
                }torromex.ACTION_TYPE typed_x = (torromex.ACTION_TYPE)x;
                ser.ACTION_TYPE = typed_x;
                break;
            }
            default:
            {
                if(ser == null)
                {
                    torromex.ActionFailRes z_ = new torromex.ActionFailRes();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }reader.AppendExtensionData(ser);
                break;
            }
        }
        if(ser == null)
        {
            torromex.ActionFailRes z_ = new torromex.ActionFailRes();
            ProtoBuf.ProtoReader.NoteObject(z_, reader);
            ser = z_;
        }return ser;
    }
    /// <summary>
    /// Writes slotIndex, leftTime and the action type as fields 1 to 3 unconditionally, then
    /// skillID as field 4 only when skillIDSpecified is set, so the presence flag and not the value
    /// decides whether field 4 is sent.
    /// </summary>
    private static void Write(torromex.ActionInfo ser, ProtoBuf.ProtoWriter writer) 
    {
        if(((object)ser).GetType() != typeof(torromex.ActionInfo))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(torromex.ActionInfo), ((object)ser).GetType());
        }
        uint val1 = (uint)ser.slotIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        // leftTime is sent as an unsigned varint, so larger values take more bytes: leftTime 300
        // encodes as 0x10 0xAC 0x02.
        uint val2 = (uint)ser.leftTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val2, writer);
        torromex.ACTION_TYPE val3 = (torromex.ACTION_TYPE)ser.ACTION_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        switch(val3)
        {
            case torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case torromex.ACTION_TYPE.ACTION_TYPE_BUFF:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, val3);
            break;
        }
        // A skillID of 0 is still sent when the flag is true, and a nonzero skillID is dropped
        // when it is false; because WriteInt32 uses a signed varint here, a negative skillID takes
        // ten bytes on the wire.
        if(ser.skillIDSpecified)
        {
            int val4 = (int)ser.skillID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val4, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)ser, writer);
    }
    /// <summary>
    /// Reads ActionInfo fields 1 to 4 into ser or a lazily created instance; when field 4 is
    /// absent, skillIDSpecified is left as it was, so a new object keeps its constructed flag and a
    /// passed-in one keeps its previous flag.
    /// </summary>
    private static torromex.ActionInfo Read(torromex.ActionInfo ser, ProtoBuf.ProtoReader reader)
    {
        int token;
        while((token = reader.ReadFieldHeader()) > 0)
        switch(token)
        {
            case 1:
            {
                if(ser == null)
                {
                    torromex.ActionInfo z_ = new torromex.ActionInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.slotIndex = xx;
                break;
            }
            case 2:
            {
                if(ser == null)
                {
                    torromex.ActionInfo z_ = new torromex.ActionInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.leftTime = xx;
                break;
            }
            case 3:
            {
                if(ser == null)
                {
                    torromex.ActionInfo z_ = new torromex.ActionInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }int tag = reader.ReadInt32();
                torromex.ACTION_TYPE x = default(torromex.ACTION_TYPE);
                switch(tag)
                {
                    case (int)(0):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS;
                    break;
                    case (int)(1):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_BUFF;
                    break;
                    default:
                        reader.ThrowEnumException(typeof(torromex.ACTION_TYPE), tag);
                    break;
                }torromex.ACTION_TYPE typed_x = (torromex.ACTION_TYPE)x;
                ser.ACTION_TYPE = typed_x;
                break;
            }
            case 4:
            {
                if(ser == null)
                {
                    torromex.ActionInfo z_ = new torromex.ActionInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }int xx = (int)reader.ReadInt32();
                ser.skillID = xx;
                // Setting the flag together with the value keeps the round trip exact: a skillID
                // that arrived on the wire is written again by Write, even when it is 0.
                ser.skillIDSpecified = true;
                break;
            }
            default:
            {
                if(ser == null)
                {
                    torromex.ActionInfo z_ = new torromex.ActionInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }reader.AppendExtensionData(ser);
                break;
            }
        }
        if(ser == null)
        {
            torromex.ActionInfo z_ = new torromex.ActionInfo();
            ProtoBuf.ProtoReader.NoteObject(z_, reader);
            ser = z_;
        }return ser;
    }
    /// <summary>
    /// ActionReq has the same layout as ActionFailRes: the action type alone as field 1, then any
    /// preserved unknown fields.
    /// </summary>
    private static void Write(torromex.ActionReq ser, ProtoBuf.ProtoWriter writer) 
    {
        if(((object)ser).GetType() != typeof(torromex.ActionReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(torromex.ActionReq), ((object)ser).GetType());
        }
        torromex.ACTION_TYPE val1 = (torromex.ACTION_TYPE)ser.ACTION_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch(val1)
        {
            case torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case torromex.ACTION_TYPE.ACTION_TYPE_BUFF:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, val1);
            break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)ser, writer);
    }
    /// <summary>
    /// Field 1 becomes the action type through the inline ACTION_TYPE table; every other field
    /// number is stored as extension data.
    /// </summary>
    private static torromex.ActionReq Read(torromex.ActionReq ser, ProtoBuf.ProtoReader reader)
    {
        int token;
        while((token = reader.ReadFieldHeader()) > 0)
        switch(token)
        {
            case 1:
            {
                if(ser == null)
                {
                    torromex.ActionReq z_ = new torromex.ActionReq();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }int tag = reader.ReadInt32();
                torromex.ACTION_TYPE x = default(torromex.ACTION_TYPE);
                switch(tag)
                {
                    case (int)(0):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS;
                    break;
                    case (int)(1):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_BUFF;
                    break;
                    default:
                        reader.ThrowEnumException(typeof(torromex.ACTION_TYPE), tag);
                    break;
                }torromex.ACTION_TYPE typed_x = (torromex.ACTION_TYPE)x;
                ser.ACTION_TYPE = typed_x;
                break;
            }
            default:
            {
                if(ser == null)
                {
                    torromex.ActionReq z_ = new torromex.ActionReq();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }reader.AppendExtensionData(ser);
                break;
            }
        }
        if(ser == null)
        {
            torromex.ActionReq z_ = new torromex.ActionReq();
            ProtoBuf.ProtoReader.NoteObject(z_, reader);
            ser = z_;
        }return ser;
    }
    /// <summary>
    /// Writes slotIndex as field 1 and the action type as field 2, both always present; slot 3 with
    /// BUFF encodes as 0x08 0x03 0x10 0x01.
    /// </summary>
    private static void Write(torromex.ActionTerminateInfo ser, ProtoBuf.ProtoWriter writer) 
    {
        if(((object)ser).GetType() != typeof(torromex.ActionTerminateInfo))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(torromex.ActionTerminateInfo), ((object)ser).GetType());
        }
        uint val1 = (uint)ser.slotIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        torromex.ACTION_TYPE val2 = (torromex.ACTION_TYPE)ser.ACTION_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        switch(val2)
        {
            case torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            break;
            case torromex.ACTION_TYPE.ACTION_TYPE_BUFF:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, val2);
            break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)ser, writer);
    }
    /// <summary>
    /// Mirrors the writer: field 1 is read as an unsigned slot index and field 2 through the
    /// ACTION_TYPE table, where an unknown type number throws.
    /// </summary>
    private static torromex.ActionTerminateInfo Read(torromex.ActionTerminateInfo ser, ProtoBuf.ProtoReader reader)
    {
        int token;
        while((token = reader.ReadFieldHeader()) > 0)
        switch(token)
        {
            case 1:
            {
                if(ser == null)
                {
                    torromex.ActionTerminateInfo z_ = new torromex.ActionTerminateInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }uint xx = (uint)reader.ReadUInt32();
                ser.slotIndex = xx;
                break;
            }
            case 2:
            {
                if(ser == null)
                {
                    torromex.ActionTerminateInfo z_ = new torromex.ActionTerminateInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }int tag = reader.ReadInt32();
                torromex.ACTION_TYPE x = default(torromex.ACTION_TYPE);
                switch(tag)
                {
                    case (int)(0):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS;
                    break;
                    case (int)(1):
                        x = torromex.ACTION_TYPE.ACTION_TYPE_BUFF;
                    break;
                    default:
                        reader.ThrowEnumException(typeof(torromex.ACTION_TYPE), tag);
                    break;
                }torromex.ACTION_TYPE typed_x = (torromex.ACTION_TYPE)x;
                ser.ACTION_TYPE = typed_x;
                break;
            }
            default:
            {
                if(ser == null)
                {
                    torromex.ActionTerminateInfo z_ = new torromex.ActionTerminateInfo();
                    ProtoBuf.ProtoReader.NoteObject(z_, reader);
                    ser = z_;
                }reader.AppendExtensionData(ser);
                break;
            }
        }
        // An input with no fields at all still yields a new ActionTerminateInfo rather than null.
        if(ser == null)
        {
            torromex.ActionTerminateInfo z_ = new torromex.ActionTerminateInfo();
            ProtoBuf.ProtoReader.NoteObject(z_, reader);
            ser = z_;
        }return ser;
    }
}
