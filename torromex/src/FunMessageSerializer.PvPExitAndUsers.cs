/*
 * Converts PvP access and exit messages, revival data, the team and exit-result enums, user stat
 * lists, transforms and skill requests to and from the protobuf wire format, using the ProtoBuf
 * reader and writer. Write overloads emit the known fields in ascending field-number order and
 * then append any unknown fields kept on the object. Read overloads loop over field headers and
 * create the target on the first field or at the end of input, so an empty message still yields an
 * instance. Nested messages are framed with StartSubItem and EndSubItem and passed to the matching
 * overload, so these overloads call each other through C# overload resolution. Enum fields accept
 * only 0 and 1 on both paths, and any other value raises the reader's or writer's enum exception.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

    public sealed partial class FunMessageSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills obj, or a new PVP_AccessRes when obj is null, until the message ends. Fields 1 to
        /// 7 map to the result type, match end time, tower HP list, character response time, map
        /// ID, status description cool time and loading time. Any other field number is kept as
        /// extension data.
        /// </summary>
        private static global::torromex.PVP_AccessRes Read(global::torromex.PVP_AccessRes obj, ProtoBuf.ProtoReader reader)
        {
            // Holds the last decoded result and starts at the enum default, value 0. A repeated
            // field 1 overwrites it and does not combine with the earlier value.
            global::torromex.PVP_ACCESS_RESULT_TYPE PVP_ACCESS_RESULT_TYPEValue = default(global::torromex.PVP_ACCESS_RESULT_TYPE);
            int num;
            // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the
            // loop. A positive value is the field number: header byte 0x10 gives field 2 with wire
            // type Variant, because 2 << 3 | 0 = 16.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                int tmp;
                switch (num)
                {
                    case 1:
                        global::torromex.PVP_ACCESS_RESULT_TYPE __vt_PVP_ACCESS_RESULT_TYPE = PVP_ACCESS_RESULT_TYPEValue;
                        // The object is created only when the first field arrives. NoteObject
                        // registers the new instance with the reader before any value is applied
                        // to it.
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        tmp = reader.ReadInt32();
                        // Only 0 and 1 are accepted. A wire value of 2 reaches the default branch,
                        // and ThrowEnumException stops the read before the property is assigned.
                        switch (tmp)
                        {
                            case 0: __vt_PVP_ACCESS_RESULT_TYPE = (global::torromex.PVP_ACCESS_RESULT_TYPE)0; break;
                            case 1: __vt_PVP_ACCESS_RESULT_TYPE = (global::torromex.PVP_ACCESS_RESULT_TYPE)1; break;
                            default: reader.ThrowEnumException(typeof(global::torromex.PVP_ACCESS_RESULT_TYPE), tmp); break;
                        }
                        PVP_ACCESS_RESULT_TYPEValue = __vt_PVP_ACCESS_RESULT_TYPE;
                        // The value is written to the property on every occurrence, so the last
                        // field 1 in the stream wins.
                        obj.PVP_ACCESS_RESULT_TYPE = PVP_ACCESS_RESULT_TYPEValue;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // Field 2 is an unsigned 64-bit varint, so no sign handling applies to the
                        // match end time.
                        ulong matchEndTimeValue = reader.ReadUInt64();
                        obj.matchEndTime = matchEndTimeValue;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // Starts from the list already on obj, so merging into an existing object,
                        // or receiving field 3 several times, appends to it. A new list is used
                        // when obj.towerHPs is null.
                        var towerHPsValue = obj.towerHPs;
                        if (towerHPsValue == null)
                        {
                            towerHPsValue = new global::System.Collections.Generic.List<uint>();
                        }
                        // Both repeated encodings are accepted. Wire type String means a packed
                        // run of varints under one length prefix. Any other wire type means one
                        // value per field header.
                        switch (reader.WireType)
                        {
                            case ProtoBuf.WireType.String:
                                var sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // HasSubValue stays true until the bytes counted by the length
                                // prefix are used up. For example, a prefix of 3 holding the
                                // varints 100 (one byte) and 300 (two bytes) yields two entries.
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                                {
                                    towerHPsValue.Add(reader.ReadUInt32());
                                }
                                // Closes the packed block with the token from StartSubItem, which
                                // restores the outer message's read limit.
                                ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                                break;
                            default:
                                // Remembers field 3 so that TryReadFieldHeader consumes the next
                                // header only when it is the same field. This lets back-to-back
                                // unpacked entries be read in this one loop, while a different
                                // header is left for the outer loop.
                                tmp = reader.FieldNumber;
                                do
                                {
                                    towerHPsValue.Add(reader.ReadUInt32());
                                } while (reader.TryReadFieldHeader(tmp));
                                break;
                        }
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        uint characterResponseTimeValue = reader.ReadUInt32();
                        obj.characterResponseTime = characterResponseTimeValue;
                        continue;
                    case 5:
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        uint mapIDValue = reader.ReadUInt32();
                        obj.mapID = mapIDValue;
                        continue;
                    case 6:
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        uint statusDescCooltimeValue = reader.ReadUInt32();
                        obj.statusDescCooltime = statusDescCooltimeValue;
                        continue;
                    case 7:
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        uint loadingTimeValue = reader.ReadUInt32();
                        obj.loadingTime = loadingTimeValue;
                        continue;
                    default:

                        // Unknown field numbers are stored through AppendExtensionData rather than
                        // skipped, so they stay on the object.
                        if (obj == null)
                        {
                            global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // Reached when the message had no fields at all. An empty payload then returns a new
            // PVP_AccessRes with default values instead of null.
            if (obj == null)
            {
                global::torromex.PVP_AccessRes __typed__ = new global::torromex.PVP_AccessRes();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }
        /// <summary>
        /// Writes the enum as a one-field message: a field 1 varint header, byte (1 &lt;&lt; 3) | 0
        /// = 0x08, followed by 0x00 or 0x01.
        /// </summary>
        private static void Write(global::torromex.PVP_EXIT_RESULT_TYPE obj, ProtoBuf.ProtoWriter dest)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // Values outside 0 and 1, such as (PVP_EXIT_RESULT_TYPE)5, reach the writer's enum
            // exception after the header has already been written.
            switch (obj)
            {
                case (global::torromex.PVP_EXIT_RESULT_TYPE)0: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
                case (global::torromex.PVP_EXIT_RESULT_TYPE)1: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
                default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj); break;
            }
        }
        /// <summary>
        /// Reads only the enum varint, with no header of its own, so the caller must already have
        /// consumed the field header. The incoming obj is ignored and the result starts at the
        /// default value.
        /// </summary>
        private static global::torromex.PVP_EXIT_RESULT_TYPE Read(global::torromex.PVP_EXIT_RESULT_TYPE obj, ProtoBuf.ProtoReader source)
        {
            global::torromex.PVP_EXIT_RESULT_TYPE result = default(global::torromex.PVP_EXIT_RESULT_TYPE);
            var tmp = source.ReadInt32();
            // A wire value of 1 yields (PVP_EXIT_RESULT_TYPE)1. Negative values such as -1 also go
            // to the exception branch.
            switch (tmp)
            {
                case 0: result = (global::torromex.PVP_EXIT_RESULT_TYPE)0; break;
                case 1: result = (global::torromex.PVP_EXIT_RESULT_TYPE)1; break;
                default: source.ThrowEnumException(typeof(global::torromex.PVP_EXIT_RESULT_TYPE), tmp); break;
            }
            return result;
        }

        /// <summary>
        /// PVP_ExitReq has no declared fields, so its encoding consists only of the unknown fields
        /// kept on the object. With none, the body is zero bytes.
        /// </summary>
        private static void Write(global::torromex.PVP_ExitReq obj, ProtoBuf.ProtoWriter dest)
        {
            // Requires an exact type match. A subclass instance throws through
            // ThrowUnexpectedSubtype instead of being written as the base message.
            if (obj.GetType() != typeof(global::torromex.PVP_ExitReq))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.PVP_ExitReq), obj.GetType());
            }
            // Writes back the unknown fields that a previous Read stored on this object, so they
            // survive a read-then-write round trip.
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Every field number is unknown to this message, so each header goes straight to extension
        /// data. The result is never null, even for empty input.
        /// </summary>
        private static global::torromex.PVP_ExitReq Read(global::torromex.PVP_ExitReq obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    global::torromex.PVP_ExitReq __typed__ = new global::torromex.PVP_ExitReq();
                    ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                    obj = __typed__;
                }
                reader.AppendExtensionData(obj);
                continue;
            }
            if (obj == null)
            {
                global::torromex.PVP_ExitReq __typed__ = new global::torromex.PVP_ExitReq();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }

        /// <summary>
        /// Always writes field 1, even when the result is 0, so the encoding carries an explicit
        /// value, and extension data follows it.
        /// </summary>
        private static void Write(global::torromex.PVP_ExitRes obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::torromex.PVP_ExitRes))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.PVP_ExitRes), obj.GetType());
            }
            global::torromex.PVP_EXIT_RESULT_TYPE PVP_EXIT_RESULT_TYPEValue = obj.PVP_EXIT_RESULT_TYPE;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // Applies the same 0/1 rule as the standalone enum writer inline. That overload writes
            // its own field-1 header, so calling it after this header would emit two headers.
            switch (PVP_EXIT_RESULT_TYPEValue)
            {
                case (global::torromex.PVP_EXIT_RESULT_TYPE)0: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
                case (global::torromex.PVP_EXIT_RESULT_TYPE)1: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
                default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, PVP_EXIT_RESULT_TYPEValue); break;
            }
            // Extension data is appended after the known field, so retained unknown fields follow
            // field 1 in the output.
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Merges into obj or builds a new PVP_ExitRes. Field 1 is the result enum, and every other
        /// field number is kept as extension data.
        /// </summary>
        private static global::torromex.PVP_ExitRes Read(global::torromex.PVP_ExitRes obj, ProtoBuf.ProtoReader reader)
        {
            global::torromex.PVP_EXIT_RESULT_TYPE PVP_EXIT_RESULT_TYPEValue = default(global::torromex.PVP_EXIT_RESULT_TYPE);
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        global::torromex.PVP_EXIT_RESULT_TYPE __vt_PVP_EXIT_RESULT_TYPE = PVP_EXIT_RESULT_TYPEValue;
                        if (obj == null)
                        {
                            global::torromex.PVP_ExitRes __typed__ = new global::torromex.PVP_ExitRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // A wire value of 0 or 1 is stored. Any other integer throws before
                        // obj.PVP_EXIT_RESULT_TYPE is set, although obj may already have been
                        // created and noted.
                        int tmp = reader.ReadInt32();
                        switch (tmp)
                        {
                            case 0: __vt_PVP_EXIT_RESULT_TYPE = (global::torromex.PVP_EXIT_RESULT_TYPE)0; break;
                            case 1: __vt_PVP_EXIT_RESULT_TYPE = (global::torromex.PVP_EXIT_RESULT_TYPE)1; break;
                            default: reader.ThrowEnumException(typeof(global::torromex.PVP_EXIT_RESULT_TYPE), tmp); break;
                        }
                        PVP_EXIT_RESULT_TYPEValue = __vt_PVP_EXIT_RESULT_TYPE;
                        obj.PVP_EXIT_RESULT_TYPE = PVP_EXIT_RESULT_TYPEValue;
                        continue;
                    default:

                        if (obj == null)
                        {
                            global::torromex.PVP_ExitRes __typed__ = new global::torromex.PVP_ExitRes();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An input with no fields still returns an instance whose result is the enum default.
            if (obj == null)
            {
                global::torromex.PVP_ExitRes __typed__ = new global::torromex.PVP_ExitRes();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }

        /// <summary>
        /// Writes the position submessage as field 1 only when obj.Vector3 is non-null. slotIndex
        /// is then written as field 2 every time, so a zero slot index is still sent.
        /// </summary>
        private static void Write(global::torromex.RevivalInfo obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::torromex.RevivalInfo))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.RevivalInfo), obj.GetType());
            }
            var Vector3Value = obj.Vector3;
            if (Vector3Value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem returns a token that EndSubItem needs in order to close the
                // length-prefixed block around the nested Vector3. The calls must pair up in this
                // order, with the nested Write between them.
                var tok = ProtoBuf.ProtoWriter.StartSubItem(Vector3Value, dest);
                Write(Vector3Value, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            uint slotIndexValue = obj.slotIndex;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(slotIndexValue, dest);
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Merges a RevivalInfo from the reader. Field 1 is the nested Vector3, field 2 is the slot
        /// index, and other fields become extension data.
        /// </summary>
        private static global::torromex.RevivalInfo Read(global::torromex.RevivalInfo obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::torromex.RevivalInfo __typed__ = new global::torromex.RevivalInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // Passes the current Vector3 so the nested Read can merge into it. The
                        // result is assigned only when non-null, so this field never clears an
                        // existing position.
                        var Vector3Value = obj.Vector3;
                        // The sub-item token limits the nested Read to this field's
                        // length-prefixed bytes. EndSubItem then restores the outer message's
                        // limit.
                        var sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var tmp1 = Read(Vector3Value, reader);
                        ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                        var tmp = tmp1;
                        if (tmp != null) obj.Vector3 = tmp;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::torromex.RevivalInfo __typed__ = new global::torromex.RevivalInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // slotIndex arrives as an unsigned varint, and a repeated field 2 keeps
                        // only the last value.
                        uint slotIndexValue = reader.ReadUInt32();
                        obj.slotIndex = slotIndexValue;
                        continue;
                    default:

                        if (obj == null)
                        {
                            global::torromex.RevivalInfo __typed__ = new global::torromex.RevivalInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null)
            {
                global::torromex.RevivalInfo __typed__ = new global::torromex.RevivalInfo();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }
        /// <summary>
        /// Like the exit-result writer, emits header 0x08 followed by 0 or 1. Any other TEAM_TYPE
        /// value throws.
        /// </summary>
        private static void Write(global::torromex.TEAM_TYPE obj, ProtoBuf.ProtoWriter dest)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (obj)
            {
                case (global::torromex.TEAM_TYPE)0: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
                case (global::torromex.TEAM_TYPE)1: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
                default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj); break;
            }
        }
        /// <summary>
        /// Decodes a bare TEAM_TYPE varint for a caller that has already read the header. 0 and 1
        /// map straight across, and every other value throws.
        /// </summary>
        private static global::torromex.TEAM_TYPE Read(global::torromex.TEAM_TYPE obj, ProtoBuf.ProtoReader source)
        {
            global::torromex.TEAM_TYPE result = default(global::torromex.TEAM_TYPE);
            var tmp = source.ReadInt32();
            switch (tmp)
            {
                case 0: result = (global::torromex.TEAM_TYPE)0; break;
                case 1: result = (global::torromex.TEAM_TYPE)1; break;
                default: source.ThrowEnumException(typeof(global::torromex.TEAM_TYPE), tmp); break;
            }
            return result;
        }

        /// <summary>
        /// Encodes each UserInfos entry as its own length-prefixed field-1 record, in list order,
        /// so three entries produce three field-1 blocks. A null list writes only the extension
        /// data.
        /// </summary>
        private static void Write(global::torromex.UserInfo obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::torromex.UserInfo))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.UserInfo), obj.GetType());
            }
            var UserInfosValue = obj.UserInfos;
            if (UserInfosValue != null)
            {
                var _UserInfosIterator = UserInfosValue;
                // Repeated messages are not packed, so the field header is written once per entry,
                // inside the loop.
                foreach (var _UserInfosValue in _UserInfosIterator)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(_UserInfosValue, dest);
                    Write(_UserInfosValue, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Merges a UserInfo whose only known field, 1, is a repeated UserInfos message. Other
        /// fields become extension data.
        /// </summary>
        private static global::torromex.UserInfo Read(global::torromex.UserInfo obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::torromex.UserInfo __typed__ = new global::torromex.UserInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // Appends to the list already on obj when there is one, so merging two
                        // payloads concatenates their entries.
                        var UserInfosValue = obj.UserInfos;
                        if (UserInfosValue == null)
                        {
                            UserInfosValue = new global::System.Collections.Generic.List<global::torromex.UserInfos>();
                        }
                        {
                            var tmp2 = UserInfosValue;
                            // num is reused to hold field 1 so TryReadFieldHeader can keep
                            // consuming consecutive field-1 records. When the next header differs,
                            // it is not consumed, and the outer while loop reads it.
                            num = reader.FieldNumber;
                            do
                            {
                                var sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Each entry is read with a null target, so a new UserInfos is
                                // built per record rather than merged into an earlier entry.
                                var tmp1 = Read((global::torromex.UserInfos)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                                var tmp = tmp1;
                                // Entries are appended in wire order, so the list order matches
                                // the order in which the records were written.
                                tmp2.Add(tmp);
                            } while (reader.TryReadFieldHeader(num));
                        }
                        continue;
                    default:

                        if (obj == null)
                        {
                            global::torromex.UserInfo __typed__ = new global::torromex.UserInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null)
            {
                global::torromex.UserInfo __typed__ = new global::torromex.UserInfo();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }

        /// <summary>
        /// Writes AttackSpeed and moveSpeed as signed Int32 varints and hp and slotIndex as
        /// unsigned varints, all four in fields 1 to 4 every time. The Vector3 is written as field
        /// 5 only when it is set.
        /// </summary>
        private static void Write(global::torromex.UserInfos obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::torromex.UserInfos))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.UserInfos), obj.GetType());
            }
            // Signed Int32 fields use plain varints, not zigzag, so a negative speed such as -1
            // takes ten bytes on the wire.
            int AttackSpeedValue = obj.AttackSpeed;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(AttackSpeedValue, dest);
            int moveSpeedValue = obj.moveSpeed;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(moveSpeedValue, dest);
            uint hpValue = obj.hp;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(hpValue, dest);
            uint slotIndexValue = obj.slotIndex;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(slotIndexValue, dest);
            var Vector3Value = obj.Vector3;
            if (Vector3Value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                var tok = ProtoBuf.ProtoWriter.StartSubItem(Vector3Value, dest);
                Write(Vector3Value, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Merges a UserInfos entry by field number, so fields arriving in any order, or repeated,
        /// are handled, with the last scalar value winning.
        /// </summary>
        private static global::torromex.UserInfos Read(global::torromex.UserInfos obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // tmp is shared by the two signed fields. Each case assigns it before use, so no
                // value carries over from one field to the next.
                int tmp;
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::torromex.UserInfos __typed__ = new global::torromex.UserInfos();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        tmp = reader.ReadInt32();
                        obj.AttackSpeed = tmp;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::torromex.UserInfos __typed__ = new global::torromex.UserInfos();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        tmp = reader.ReadInt32();
                        obj.moveSpeed = tmp;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::torromex.UserInfos __typed__ = new global::torromex.UserInfos();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        uint hpValue = reader.ReadUInt32();
                        obj.hp = hpValue;
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            global::torromex.UserInfos __typed__ = new global::torromex.UserInfos();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        uint slotIndexValue = reader.ReadUInt32();
                        obj.slotIndex = slotIndexValue;
                        continue;
                    case 5:
                        if (obj == null)
                        {
                            global::torromex.UserInfos __typed__ = new global::torromex.UserInfos();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // As with the other position fields, the existing Vector3 is handed to the
                        // nested Read for merging and replaced only by a non-null result.
                        var Vector3Value = obj.Vector3;
                        var sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var tmp1 = Read(Vector3Value, reader);
                        ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                        var tmp2 = tmp1;
                        if (tmp2 != null) obj.Vector3 = tmp2;
                        continue;
                    default:

                        if (obj == null)
                        {
                            global::torromex.UserInfos __typed__ = new global::torromex.UserInfos();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null)
            {
                global::torromex.UserInfos __typed__ = new global::torromex.UserInfos();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }

        /// <summary>
        /// Both submessages are optional. A null Vector3 omits field 1 and a null Vector4 omits
        /// field 2, so a transform with neither set serializes to its extension data alone.
        /// </summary>
        private static void Write(global::torromex.UserTransform obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::torromex.UserTransform))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.UserTransform), obj.GetType());
            }
            var Vector3Value = obj.Vector3;
            if (Vector3Value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok = ProtoBuf.ProtoWriter.StartSubItem(Vector3Value, dest);
                Write(Vector3Value, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            var Vector4Value = obj.Vector4;
            if (Vector4Value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                var tok = ProtoBuf.ProtoWriter.StartSubItem(Vector4Value, dest);
                Write(Vector4Value, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Field 1 feeds the Vector3 overload and field 2 the Vector4 overload. Any order on the
        /// wire is accepted, because each case is chosen by field number.
        /// </summary>
        private static global::torromex.UserTransform Read(global::torromex.UserTransform obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::torromex.UserTransform __typed__ = new global::torromex.UserTransform();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        var Vector3Value = obj.Vector3;
                        var sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var tmp1 = Read(Vector3Value, reader);
                        ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                        var tmp = tmp1;
                        if (tmp != null) obj.Vector3 = tmp;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::torromex.UserTransform __typed__ = new global::torromex.UserTransform();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        var Vector4Value = obj.Vector4;
                        // Reuses the sub variable declared in case 1. Switch sections share one
                        // scope, and only one case runs per header.
                        sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var tmp3 = Read(Vector4Value, reader);
                        ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                        var tmp2 = tmp3;
                        if (tmp2 != null) obj.Vector4 = tmp2;
                        continue;
                    default:

                        if (obj == null)
                        {
                            global::torromex.UserTransform __typed__ = new global::torromex.UserTransform();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null)
            {
                global::torromex.UserTransform __typed__ = new global::torromex.UserTransform();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }

        /// <summary>
        /// Writes skillSlotID as field 1 every time, and the Vector4 as field 2 only when it is
        /// set.
        /// </summary>
        private static void Write(global::torromex.UseSkillReq obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::torromex.UseSkillReq))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.UseSkillReq), obj.GetType());
            }
            int skillSlotIDValue = obj.skillSlotID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(skillSlotIDValue, dest);
            var Vector4Value = obj.Vector4;
            if (Vector4Value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                var tok = ProtoBuf.ProtoWriter.StartSubItem(Vector4Value, dest);
                Write(Vector4Value, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Merges a skill-use request. When field 2 is absent, obj.Vector4 stays as it was, which
        /// for a new object is whatever the UseSkillReq constructor leaves.
        /// </summary>
        private static global::torromex.UseSkillReq Read(global::torromex.UseSkillReq obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                int tmp;
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::torromex.UseSkillReq __typed__ = new global::torromex.UseSkillReq();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        tmp = reader.ReadInt32();
                        obj.skillSlotID = tmp;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::torromex.UseSkillReq __typed__ = new global::torromex.UseSkillReq();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        var Vector4Value = obj.Vector4;
                        var sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var tmp1 = Read(Vector4Value, reader);
                        ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                        var tmp2 = tmp1;
                        if (tmp2 != null) obj.Vector4 = tmp2;
                        continue;
                    default:

                        if (obj == null)
                        {
                            global::torromex.UseSkillReq __typed__ = new global::torromex.UseSkillReq();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null)
            {
                global::torromex.UseSkillReq __typed__ = new global::torromex.UseSkillReq();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }

        /// <summary>
        /// The wire layout is the Vector4 as field 1, then slotIndex as field 2 and skillID as
        /// field 3. These field numbers, not the C# member order, decide the layout and must match
        /// the cases in the Read below.
        /// </summary>
        private static void Write(global::torromex.UseSkillReqInfo obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::torromex.UseSkillReqInfo))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::torromex.UseSkillReqInfo), obj.GetType());
            }
            var Vector4Value = obj.Vector4;
            if (Vector4Value != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok = ProtoBuf.ProtoWriter.StartSubItem(Vector4Value, dest);
                Write(Vector4Value, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            uint slotIndexValue = obj.slotIndex;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(slotIndexValue, dest);
            int skillIDValue = obj.skillID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(skillIDValue, dest);
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Decodes by field number, so a sender that lists skillID before slotIndex is decoded the
        /// same way.
        /// </summary>
        private static global::torromex.UseSkillReqInfo Read(global::torromex.UseSkillReqInfo obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                int tmp;
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::torromex.UseSkillReqInfo __typed__ = new global::torromex.UseSkillReqInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        var Vector4Value = obj.Vector4;
                        var sub = ProtoBuf.ProtoReader.StartSubItem(reader);
                        var tmp1 = Read(Vector4Value, reader);
                        ProtoBuf.ProtoReader.EndSubItem(sub, reader);
                        var tmp2 = tmp1;
                        if (tmp2 != null) obj.Vector4 = tmp2;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::torromex.UseSkillReqInfo __typed__ = new global::torromex.UseSkillReqInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        uint slotIndexValue = reader.ReadUInt32();
                        obj.slotIndex = slotIndexValue;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::torromex.UseSkillReqInfo __typed__ = new global::torromex.UseSkillReqInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        // skillID is decoded as a signed Int32, while slotIndex in case 2 uses its
                        // own unsigned local.
                        tmp = reader.ReadInt32();
                        obj.skillID = tmp;
                        continue;
                    default:

                        if (obj == null)
                        {
                            global::torromex.UseSkillReqInfo __typed__ = new global::torromex.UseSkillReqInfo();
                            ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                            obj = __typed__;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // Like the other Read overloads in this class, returns an instance even when the
            // message is empty.
            if (obj == null)
            {
                global::torromex.UseSkillReqInfo __typed__ = new global::torromex.UseSkillReqInfo();
                ProtoBuf.ProtoReader.NoteObject(__typed__, reader);
                obj = __typed__;
            }
            return obj;
        }
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
