/*
 * Converts the battle's message objects to and from the protocol buffer wire format through one
 * pair of static overloads per message type. Each Write overload first rejects subclasses. It then
 * writes each known field as a header followed by a value, in ascending field number, and finishes
 * by replaying the unknown fields kept on the instance. Each Read overload loops over incoming
 * field headers in any order. It creates the instance only when the first field arrives and stores
 * unrecognised field numbers as extension data, so the next Write emits them again. Nested and
 * repeated messages are framed with StartSubItem/EndSubItem tokens and handed to the overload for
 * their own type.
 */
using System;
using System.Collections.Generic;

public sealed partial class FunMessageSerializer : ProtoBuf.Meta.TypeModel
{
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Writes an EffectInfos as header-and-value pairs in field order 1 to 10. Fields 1, 2, 3, 5, 6
    /// and 7 are always written, even when zero, so a default instance still produces bytes. Fields
    /// 8 to 10 go out only when their Specified flag is set.
    /// </summary>
    private static void Write(torromex.EffectInfos instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Requires the exact type: a subclass instance throws here instead of being written as its
        // base, whose fields are all this overload knows.
        if (instance.GetType() != typeof(global::torromex.EffectInfos)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.EffectInfos), instance.GetType());

        // A varint header for field 1 is the single byte 8, that is (1 << 3) | 0. The value
        // follows as a base-128 varint, so a slot index of 3 costs one byte and 300 costs two
        // (0xAC 0x02).
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.fromSlotIndex, dest);

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.toSlotIndex, dest);

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // hp is unsigned, so values up to 127 fit in one byte and the full uint range takes at
        // most five.
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.hp, dest);

        var __ApplyFunctionInfos = instance.ApplyFunctionInfos;
        // A null list writes nothing for field 4, and on the wire that looks the same as an empty
        // list.
        if (__ApplyFunctionInfos != null)
        {
            foreach (var item in __ApplyFunctionInfos)
            {
                // Every element gets its own field-4 header with the length-delimited wire type,
                // the byte 34, that is (4 << 3) | 2. Three elements therefore produce three
                // separate header-plus-payload records.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                // StartSubItem begins a length-prefixed block and EndSubItem closes it once the
                // element's fields are written. Each token must be ended exactly once and in
                // nesting order, or the length prefixes no longer match the bytes.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                // Overload resolution selects the Write overload for the element's type, so the
                // element's own fields land inside the sub-item just opened.
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.BuffID, dest);

        // The enum is mapped explicitly to wire numbers instead of being cast, so the encoding
        // does not follow the C# enum's numeric values: MAIN_CHARACTER is sent as 0 and CHARACTER
        // as 1.
        var obj6aa = instance.OBJECT_TYPE;
        // The header for field 6 goes out before the switch checks the value. A member other than
        // the two mapped ones reaches ThrowEnumException, which aborts the write with an
        // exception.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        switch (obj6aa)
        {
            case global::torromex.OBJECT_TYPE.OBJECT_TYPE_UNIT:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::torromex.OBJECT_TYPE.OBJECT_TYPE_TOWER:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj6aa);
                break;
        }

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        // skillID is signed and written with WriteInt32, which sign-extends negative numbers to a
        // ten-byte varint. For example, 1 costs one byte but -1 costs ten.
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.skillID, dest);

        // Optional fields are gated by their Specified flag, not by their value. With
        // isCriticalSpecified false, nothing is written for field 8 even if isCritical is true;
        // with it true, a false value is still sent as a 0 byte.
        if (instance.isCriticalSpecified)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(instance.isCritical, dest);
        }
        // drainHP follows the same flag rule. When it is sent, a negative drain such as -5 also
        // becomes a ten-byte varint because of WriteInt32's sign extension.
        if (instance.drainHPSpecified)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(instance.drainHP, dest);
        }
        if (instance.isAvoidSpecified)
        {
            // Field 10's varint header is the byte 80, that is (10 << 3) | 0. Field numbers up to
            // 15 keep the header to one byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(instance.isAvoid, dest);
        }
        // Unknown fields captured by Read's default case are replayed last, after every known
        // field. A message passed through this code keeps data it does not understand, but not
        // that data's original position among the known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Fills the given instance, or builds one when the first field arrives, and never returns
    /// null. A scalar field that appears twice is overwritten, so the last occurrence wins. For
    /// example, field 1 sent as 2 and then 5 leaves fromSlotIndex at 5.
    /// </summary>
    private static global::torromex.EffectInfos Read(global::torromex.EffectInfos instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Because fields may come in any order, each case stands on its own.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: // fromSlotIndex
                // The same lazy creation appears in every case because any field can be the first
                // one seen. NoteObject registers the new object with the reader right after
                // construction, before any field is assigned.
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.fromSlotIndex = source.ReadUInt32();
                continue;
                case 2: // toSlotIndex
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.toSlotIndex = source.ReadUInt32();
                continue;
                case 3: // hp
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.hp = source.ReadUInt32();
                continue;
                case 4: // ApplyFunctionInfos
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // Elements are appended to the list already on the instance, so reading into an
                // instance that holds items adds to them instead of replacing them.
                var __ApplyFunctionInfos = instance.ApplyFunctionInfos;
                if (__ApplyFunctionInfos == null)
                {
                    __ApplyFunctionInfos = new List<global::torromex.ApplyFunctionInfos>();
                }
                // The current field number is saved so the loop below can keep taking further
                // headers with that same number.
                int num = source.FieldNumber;
                // Each element is read as its own sub-item with null passed in, so a fresh object
                // is built for every element. TryReadFieldHeader(num) consumes the next header
                // only when it is field 4 again, so three consecutive elements are read in one
                // pass. Any other field stops the run and is left for the outer loop; a later
                // field 4 re-enters this case and keeps appending.
                do {global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); __ApplyFunctionInfos.Add(Read((global::torromex.ApplyFunctionInfos)null, source)); global::ProtoBuf.ProtoReader.EndSubItem(token, source);} while (source.TryReadFieldHeader(num));
                continue;
                case 5: // BuffID
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.BuffID = source.ReadUInt32();
                continue;
                case 6: // OBJECT_TYPE
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // The wire value is read as Int32 and mapped: 0 gives MAIN_CHARACTER and 1 gives
                // CHARACTER. Any other value, such as 2, throws and stops the read instead of
                // being kept as an unknown field.
                int obj6aaSwitch = source.ReadInt32();
                var obj6aa = default(global::torromex.OBJECT_TYPE);
                switch (obj6aaSwitch)
                {
                    case 0:
                        obj6aa = global::torromex.OBJECT_TYPE.OBJECT_TYPE_UNIT;
                        break;
                    case 1:
                        obj6aa = global::torromex.OBJECT_TYPE.OBJECT_TYPE_TOWER;
                        break;
                    default:
                        source.ThrowEnumException(typeof(global::torromex.OBJECT_TYPE), obj6aaSwitch);
                        break;
                }
                // The field is assigned only after a successful mapping, so a rejected value never
                // reaches the instance.
                instance.OBJECT_TYPE = obj6aa;
                continue;
                case 7: // skillID
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // A negative skillID arrives as the ten-byte sign-extended varint written by
                // WriteInt32 and decodes back to the same negative number.
                instance.skillID = source.ReadInt32();
                continue;
                case 8: // isCritical
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.isCritical = source.ReadBoolean();
                // Setting the flag together with the value means a read followed by a write
                // reproduces field 8 exactly when it was present.
                instance.isCriticalSpecified = true;
                continue;
                case 9: // drainHP
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.drainHP = source.ReadInt32();
                // A received drainHP of 0 still sets the flag, so it is written back as an
                // explicit zero instead of being dropped.
                instance.drainHPSpecified = true;
                continue;
                case 10: // isAvoid
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.isAvoid = source.ReadBoolean();
                instance.isAvoidSpecified = true;
                continue;
                // An unrecognised field number, such as 11, is copied raw into the instance's
                // extension data, where the matching Write's AppendExtensionData emits it again.
                default:
                if (instance == null)
                {
                    instance = new global::torromex.EffectInfos();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        // Input with no fields, such as a zero-length sub-item, never enters a case. This fallback
        // makes the method return a default instance instead of null.
        if (instance == null)
        {
            instance = new global::torromex.EffectInfos();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// EndReq defines only field 2, id. A field 1 sent by a peer therefore lands in extension data
    /// on read and is written back after id.
    /// </summary>
    private static void Write(torromex.EndReq instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.EndReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.EndReq), instance.GetType());

        // The header byte for a varint in field 2 is 16, that is (2 << 3) | 0. An id of 7 is
        // therefore written as the two bytes 16 7.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.id, dest);

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Reading the bytes 16 7 sets id to 7. Field numbers other than 2 go to extension data, and
    /// empty input yields a default EndReq.
    /// </summary>
    private static global::torromex.EndReq Read(global::torromex.EndReq instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 2: // id
                if (instance == null)
                {
                    instance = new global::torromex.EndReq();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.id = source.ReadUInt32();
                continue;
                default:
                if (instance == null)
                {
                    instance = new global::torromex.EndReq();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.EndReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Both HPInfo fields are always written, so even slot 0 with hp 0 produces the four bytes 8 0
    /// 16 0.
    /// </summary>
    private static void Write(torromex.HPInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.HPInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.HPInfo), instance.GetType());

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.slotIndex, dest);

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.hp, dest);

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Reading the bytes 8 1 16 100 gives slotIndex 1 and hp 100. A repeated field 2 overwrites hp
    /// with the later value.
    /// </summary>
    private static global::torromex.HPInfo Read(global::torromex.HPInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: // slotIndex
                if (instance == null)
                {
                    instance = new global::torromex.HPInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.slotIndex = source.ReadUInt32();
                continue;
                case 2: // hp
                if (instance == null)
                {
                    instance = new global::torromex.HPInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.hp = source.ReadUInt32();
                continue;
                default:
                if (instance == null)
                {
                    instance = new global::torromex.HPInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.HPInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// UserTransform is written as a nested message only when it is non-null. The time, id and
    /// isStop fields are always written, in that order after it.
    /// </summary>
    private static void Write(torromex.LocationInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.LocationInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.LocationInfo), instance.GetType());

        var objUserTransform = instance.UserTransform;
        if (objUserTransform != null)
        {
            // The length-delimited header for field 1 is the byte 10, that is (1 << 3) | 2. It is
            // followed by the nested message's byte length and then its fields.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tokUserTransform = global::ProtoBuf.ProtoWriter.StartSubItem(objUserTransform, dest);
            Write(objUserTransform, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tokUserTransform, dest);
        }

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // time is a UInt64 varint: values beyond the uint range still encode correctly, at up to
        // ten bytes.
        global::ProtoBuf.ProtoWriter.WriteUInt64(instance.time, dest);

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.id, dest);

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        // isStop is always sent, as one varint byte of 0 or 1 after its header.
        global::ProtoBuf.ProtoWriter.WriteBoolean(instance.isStop, dest);

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Fills or creates a LocationInfo. The nested UserTransform is merged into any object already
    /// present instead of being replaced.
    /// </summary>
    private static global::torromex.LocationInfo Read(global::torromex.LocationInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: // UserTransform
                if (instance == null)
                {
                    instance = new global::torromex.LocationInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // The existing UserTransform is passed to its Read overload so incoming fields
                // update it in place. A second field 1 in the same message merges into that same
                // object again.
                var objUserTransform = instance.UserTransform;
                var tokUserTransform = global::ProtoBuf.ProtoReader.StartSubItem(source);
                var objValUserTransform = Read(objUserTransform, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tokUserTransform, source);
                // The property is reassigned only when Read handed back a different object, which
                // happens when the current value was null and a new one was built. Otherwise the
                // existing reference stays.
                if (objValUserTransform != null && objValUserTransform != objUserTransform)
                {
                    instance.UserTransform = objValUserTransform;
                }
                continue;
                case 2: // time
                if (instance == null)
                {
                    instance = new global::torromex.LocationInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // time is read with ReadUInt64, matching the 64-bit varint written for field 2.
                instance.time = source.ReadUInt64();
                continue;
                case 3: // id
                if (instance == null)
                {
                    instance = new global::torromex.LocationInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.id = source.ReadUInt32();
                continue;
                case 4: // isStop
                if (instance == null)
                {
                    instance = new global::torromex.LocationInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.isStop = source.ReadBoolean();
                continue;
                default:
                if (instance == null)
                {
                    instance = new global::torromex.LocationInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.LocationInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// MatchBeginInfo has no known fields, so a freshly built instance writes zero bytes. Only
    /// extension data kept from an earlier read is emitted.
    /// </summary>
    private static void Write(torromex.MatchBeginInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.MatchBeginInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.MatchBeginInfo), instance.GetType());

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// With no known field numbers, every incoming field goes to extension data. Empty input still
    /// returns a new default instance, which is how a field-less message is decoded.
    /// </summary>
    private static global::torromex.MatchBeginInfo Read(global::torromex.MatchBeginInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                if (instance == null)
                {
                    instance = new global::torromex.MatchBeginInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.MatchBeginInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// TEAM_TYPE is always written as field 1 through an explicit mapping: RED is sent as 0 and
    /// BLUE as 1.
    /// </summary>
    private static void Write(torromex.MatchEndInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.MatchEndInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.MatchEndInfo), instance.GetType());

        var obj1aa = instance.TEAM_TYPE;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (obj1aa)
        {
            case global::torromex.TEAM_TYPE.TEAM_TYPE_1:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::torromex.TEAM_TYPE.TEAM_TYPE_2:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            default:
                // A TEAM_TYPE value that is neither RED nor BLUE throws after field 1's header has
                // already been written.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj1aa);
                break;
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    private static global::torromex.MatchEndInfo Read(global::torromex.MatchEndInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: // TEAM_TYPE
                if (instance == null)
                {
                    instance = new global::torromex.MatchEndInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // Wire value 0 gives RED and 1 gives BLUE. Any other number throws instead of
                // being stored as an unknown field.
                int obj1aaSwitch = source.ReadInt32();
                var obj1aa = default(global::torromex.TEAM_TYPE);
                switch (obj1aaSwitch)
                {
                    case 0:
                        obj1aa = global::torromex.TEAM_TYPE.TEAM_TYPE_1;
                        break;
                    case 1:
                        obj1aa = global::torromex.TEAM_TYPE.TEAM_TYPE_2;
                        break;
                    default:
                        source.ThrowEnumException(typeof(global::torromex.TEAM_TYPE), obj1aaSwitch);
                        break;
                }
                instance.TEAM_TYPE = obj1aa;
                continue;
                default:
                if (instance == null)
                {
                    instance = new global::torromex.MatchEndInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.MatchEndInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// The nested ProgressInfos message is written as field 1 only when it is non-null. Otherwise
    /// the message holds extension data only.
    /// </summary>
    private static void Write(torromex.MatchProgressInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.MatchProgressInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.MatchProgressInfo), instance.GetType());

        var objProgressInfos = instance.ProgressInfos;
        if (objProgressInfos != null)
        {
            // ProgressInfos uses the length-delimited header byte 10 and is framed as a sub-item,
            // so its own fields are counted into the length prefix.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tokProgressInfos = global::ProtoBuf.ProtoWriter.StartSubItem(objProgressInfos, dest);
            Write(objProgressInfos, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tokProgressInfos, dest);
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    private static global::torromex.MatchProgressInfo Read(global::torromex.MatchProgressInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: // ProgressInfos
                if (instance == null)
                {
                    instance = new global::torromex.MatchProgressInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                var objProgressInfos = instance.ProgressInfos;
                var tokProgressInfos = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // Passes the current ProgressInfos so the nested read merges into it. The result
                // is assigned below only when a different object comes back.
                var objValProgressInfos = Read(objProgressInfos, source);
                global::ProtoBuf.ProtoReader.EndSubItem(tokProgressInfos, source);
                if (objValProgressInfos != null && objValProgressInfos != objProgressInfos)
                {
                    instance.ProgressInfos = objValProgressInfos;
                }
                continue;
                default:
                if (instance == null)
                {
                    instance = new global::torromex.MatchProgressInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.MatchProgressInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// progressValue is always written as field 1. For example, 150 becomes the bytes 8 150 1,
    /// because 150 needs two varint bytes (0x96 0x01).
    /// </summary>
    private static void Write(torromex.MatchProgressReq instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.MatchProgressReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.MatchProgressReq), instance.GetType());

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.progressValue, dest);

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Reads progressValue from field 1, with the last occurrence winning. Other fields go to
    /// extension data, and empty input gives a default instance.
    /// </summary>
    private static global::torromex.MatchProgressReq Read(global::torromex.MatchProgressReq instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: // progressValue
                if (instance == null)
                {
                    instance = new global::torromex.MatchProgressReq();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.progressValue = source.ReadUInt32();
                continue;
                default:
                if (instance == null)
                {
                    instance = new global::torromex.MatchProgressReq();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.MatchProgressReq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// isCharged and currentPoint are always written. isMetamorphosisAble is written only when its
    /// Specified flag is set, so it can be absent on the wire while the other two cannot.
    /// </summary>
    private static void Write(torromex.MetamorphosisEnergyChangeInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.MetamorphosisEnergyChangeInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.MetamorphosisEnergyChangeInfo), instance.GetType());

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // A boolean goes out as a one-byte varint after its header: true as 1, false as 0.
        global::ProtoBuf.ProtoWriter.WriteBoolean(instance.isCharged, dest);

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.currentPoint, dest);

        // A false isMetamorphosisAble with the flag set is still sent, and a true one with the
        // flag cleared is not.
        if (instance.isMetamorphosisAbleSpecified)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(instance.isMetamorphosisAble, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Fills or creates a MetamorphosisEnergyChangeInfo. Only field 3 records whether it was
    /// present, through its Specified flag.
    /// </summary>
    private static global::torromex.MetamorphosisEnergyChangeInfo Read(global::torromex.MetamorphosisEnergyChangeInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: // isCharged
                if (instance == null)
                {
                    instance = new global::torromex.MetamorphosisEnergyChangeInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.isCharged = source.ReadBoolean();
                continue;
                case 2: // currentPoint
                if (instance == null)
                {
                    instance = new global::torromex.MetamorphosisEnergyChangeInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.currentPoint = source.ReadUInt32();
                continue;
                case 3: // isMetamorphosisAble
                if (instance == null)
                {
                    instance = new global::torromex.MetamorphosisEnergyChangeInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.isMetamorphosisAble = source.ReadBoolean();
                // Setting the flag here makes a later Write send field 3 back exactly when the
                // peer included it.
                instance.isMetamorphosisAbleSpecified = true;
                continue;
                default:
                if (instance == null)
                {
                    instance = new global::torromex.MetamorphosisEnergyChangeInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            instance = new global::torromex.MetamorphosisEnergyChangeInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    #pragma warning restore 1591, 0612, 3021
    #pragma warning disable 1591, 0612, 3021
    /// <summary>
    /// Carries time, id and UserTransform like LocationInfo, but with different numbers: time is 1,
    /// id is 2 and UserTransform is 3. The two layouts are therefore not interchangeable on the
    /// wire.
    /// </summary>
    private static void Write(torromex.MoveMoveInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::torromex.MoveMoveInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.MoveMoveInfo), instance.GetType());

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt64(instance.time, dest);

        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.id, dest);

        // A null UserTransform omits field 3 entirely. A non-null one is framed as a sub-item with
        // the header byte 26, that is (3 << 3) | 2.
        var objUserTransform = instance.UserTransform;
        if (objUserTransform != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            var tokUserTransform = global::ProtoBuf.ProtoWriter.StartSubItem(objUserTransform, dest);
            Write(objUserTransform, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tokUserTransform, dest);
        }

        // Unknown fields kept from an earlier read are emitted after the three known fields, as in
        // the other Write overloads.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #pragma warning restore 1591, 0612, 3021
}
