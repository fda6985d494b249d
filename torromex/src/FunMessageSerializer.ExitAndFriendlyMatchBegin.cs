public sealed partial class FunMessageSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads an EachModeAccessRes by pulling field headers until ReadFieldHeader returns zero at
    /// the end of the message or sub-item, and then dispatching on the field number. Field 1 is the
    /// access result code, field 2 is the repeated nested entries, fields 3 and 4 are unsigned
    /// indexes, and any other number is kept as extension data. A non-null value passed in is
    /// filled in place; otherwise an instance is created when the first field arrives.
    /// </summary>
    private static global::elletra.EachModeAccessRes Read(global::elletra.EachModeAccessRes value, global::ProtoBuf.ProtoReader source)
    {
        // read_val is declared outside the loop, so each occurrence of field 1 overwrites it. If
        // the field arrives twice, first with 2 and then with 5, the property ends as 5.
        global::elletra.ACCESS_RESULT_TYPE read_val = default(global::elletra.ACCESS_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // The instance is created only when a field actually arrives. NoteObject
                    // registers it with the reader straight away, before any nested entries under
                    // field 2 are read.
                    if(value==null) { value = new global::elletra.EachModeAccessRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // ReadInt32 decodes the varint as a signed value. Only 0 through 6 are mapped,
                    // so a code such as 7 or -1 falls to the default branch.
                    int tmp0 = source.ReadInt32();
                    switch (tmp0)
                    {
                        // ThrowEnumException raises an exception for an unmapped code, so the
                        // whole read fails instead of storing a number the enum does not define.
                        default: source.ThrowEnumException(typeof(global::elletra.ACCESS_RESULT_TYPE), tmp0); break;
                        case 0: read_val = (global::elletra.ACCESS_RESULT_TYPE)0; break;
                        case 1: read_val = (global::elletra.ACCESS_RESULT_TYPE)1; break;
                        case 2: read_val = (global::elletra.ACCESS_RESULT_TYPE)2; break;
                        case 3: read_val = (global::elletra.ACCESS_RESULT_TYPE)3; break;
                        case 4: read_val = (global::elletra.ACCESS_RESULT_TYPE)4; break;
                        case 5: read_val = (global::elletra.ACCESS_RESULT_TYPE)5; break;
                        case 6: read_val = (global::elletra.ACCESS_RESULT_TYPE)6; break;
                    }
                    value.ACCESS_RESULT_TYPE = read_val;
                    break;
                case 2:
                    if(value==null) { value = new global::elletra.EachModeAccessRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The list is taken from the instance each time field 2 begins. Entries
                    // separated by other fields are therefore handled in separate passes through
                    // this case.
                    var obj = value.ChannelUsers;
                    if(obj==null) obj = new global::System.Collections.Generic.List<global::elletra.ChannelUsers>();
                    // The current field number is saved so that the loop below can tell whether
                    // the next header continues the same repeated field.
                    var tmp1 = source.FieldNumber;
                    do {
                    // Each entry is length-delimited. StartSubItem limits reading to that entry's
                    // bytes and returns a token, and EndSubItem needs the token to go back to the
                    // enclosing message, so the two calls must stay paired around the nested read.
                    var token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // A null seed is passed, so no existing entry is handed to the nested Read to
                    // fill.
                    var item = Read((global::elletra.ChannelUsers)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    obj.Add(item);
                    } while (source.TryReadFieldHeader(tmp1));
                    break;
                case 3:
                    if(value==null) { value = new global::elletra.EachModeAccessRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Here channelIndex is field 3 and serverIndex is field 4. The channel-change
                    // request numbers the same pair 1 and 2, so field numbers must not be copied
                    // from one message to the other.
                    uint tmp2 = source.ReadUInt32();
                    value.channelIndex = tmp2;
                    break;
                case 4:
                    if(value==null) { value = new global::elletra.EachModeAccessRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    uint tmp3 = source.ReadUInt32();
                    value.serverIndex = tmp3;
                    break;
                default:
                    // Any field number not listed above lands here. Its raw bytes are appended to
                    // the instance's extension data, so a later Write of the same object emits
                    // them again instead of losing them.
                    if(value==null) { value = new global::elletra.EachModeAccessRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        // An empty message or empty sub-item produces a fresh instance, so this method never
        // returns null.
        if(value==null) { value = new global::elletra.EachModeAccessRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a standalone EXIT_RESULT_TYPE wrapped as field 1 with varint wire type. The header
    /// byte is (1 &lt;&lt; 3) | 0 = 0x08, so the value 1 goes out as the bytes 08 01.
    /// </summary>
    private static void Write(global::elletra.EXIT_RESULT_TYPE en, global::ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Only 0 and 1 are accepted. Any other number cast into the enum, such as
        // (EXIT_RESULT_TYPE)2, throws rather than being written.
        switch(en)
        {
            case (global::elletra.EXIT_RESULT_TYPE)0: global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
            case (global::elletra.EXIT_RESULT_TYPE)1: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, en); break;
        }
    }
    /// <summary>
    /// Reads the value only and does not read a field header, so the caller must already have
    /// consumed one. The value parameter is ignored, and result starts at the enum's zero default.
    /// </summary>
    private static global::elletra.EXIT_RESULT_TYPE Read(global::elletra.EXIT_RESULT_TYPE value, global::ProtoBuf.ProtoReader source)
    {
        global::elletra.EXIT_RESULT_TYPE result = default(global::elletra.EXIT_RESULT_TYPE);
        // Codes outside 0 and 1 reach the default branch, which throws, so result is returned only
        // for a mapped code.
        int tmp0 = source.ReadInt32();
        switch(tmp0)
        {
            default: source.ThrowEnumException(typeof(global::elletra.EXIT_RESULT_TYPE), tmp0); break;
            case 0: result = (global::elletra.EXIT_RESULT_TYPE)0; break;
            case 1: result = (global::elletra.EXIT_RESULT_TYPE)1; break;
        }
        return result;
    }
    /// <summary>
    /// ExitReq has no known fields, so writing it only replays unknown fields captured by an
    /// earlier read. An instance with no such data writes zero bytes.
    /// </summary>
    private static void Write(global::elletra.ExitReq value, global::ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check handles only ExitReq itself. An instance of a derived class throws
        // here instead of being written with ExitReq's layout.
        if(value.GetType()!=typeof(global::elletra.ExitReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ExitReq), value.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Every incoming field number goes to the default branch because ExitReq defines none, and
    /// each one is appended to extension data.
    /// </summary>
    private static global::elletra.ExitReq Read(global::elletra.ExitReq value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    if(value==null) { value = new global::elletra.ExitReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        // Zero-length input still yields a new ExitReq, which matches the zero bytes produced by
        // the writer for an instance with no extension data.
        if(value==null) { value = new global::elletra.ExitReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Field 1 is always written, even when the result is 0, because there is no default-value
    /// skip. A zero result still emits 08 00.
    /// </summary>
    private static void Write(global::elletra.ExitRes value, global::ProtoBuf.ProtoWriter dest)
    {
        if(value.GetType()!=typeof(global::elletra.ExitRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ExitRes), value.GetType());
        var tmp1 = value.EXIT_RESULT_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // This repeats the switch of the standalone EXIT_RESULT_TYPE writer inline, so a new code
        // must be added in both places and in both readers.
        switch(tmp1)
        {
            case (global::elletra.EXIT_RESULT_TYPE)0: global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
            case (global::elletra.EXIT_RESULT_TYPE)1: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp1); break;
        }
        // Known fields are written first, so preserved unknown fields always follow them in the
        // output stream.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Has the same shape as the EachModeAccessRes reader but with a single enum field. read_val
    /// carries the last field-1 code across loop passes, and codes other than 0 or 1 throw.
    /// </summary>
    private static global::elletra.ExitRes Read(global::elletra.ExitRes value, global::ProtoBuf.ProtoReader source)
    {
        global::elletra.EXIT_RESULT_TYPE read_val = default(global::elletra.EXIT_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if(value==null) { value = new global::elletra.ExitRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    int tmp0 = source.ReadInt32();
                    switch (tmp0)
                    {
                        default: source.ThrowEnumException(typeof(global::elletra.EXIT_RESULT_TYPE), tmp0); break;
                        case 0: read_val = (global::elletra.EXIT_RESULT_TYPE)0; break;
                        case 1: read_val = (global::elletra.EXIT_RESULT_TYPE)1; break;
                    }
                    value.EXIT_RESULT_TYPE = read_val;
                    break;
                default:
                    if(value==null) { value = new global::elletra.ExitRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if(value==null) { value = new global::elletra.ExitRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Only 0 is mapped for FM_INVITE_DENIED_RESULT_TYPE. The only output this writer can produce
    /// is 08 00, and every other value throws.
    /// </summary>
    private static void Write(global::elletra.FM_INVITE_DENIED_RESULT_TYPE en, global::ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(en)
        {
            case (global::elletra.FM_INVITE_DENIED_RESULT_TYPE)0: global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, en); break;
        }
    }
    /// <summary>
    /// Only code 0 is mapped, so any nonzero number read from the stream throws, and the method can
    /// return only the zero value.
    /// </summary>
    private static global::elletra.FM_INVITE_DENIED_RESULT_TYPE Read(global::elletra.FM_INVITE_DENIED_RESULT_TYPE value, global::ProtoBuf.ProtoReader source)
    {
        global::elletra.FM_INVITE_DENIED_RESULT_TYPE result = default(global::elletra.FM_INVITE_DENIED_RESULT_TYPE);
        int tmp0 = source.ReadInt32();
        switch(tmp0)
        {
            default: source.ThrowEnumException(typeof(global::elletra.FM_INVITE_DENIED_RESULT_TYPE), tmp0); break;
            case 0: result = (global::elletra.FM_INVITE_DENIED_RESULT_TYPE)0; break;
        }
        return result;
    }
    /// <summary>
    /// Maps codes 0 through 11. Each code fits in one varint byte after the 08 header; 11, for
    /// example, is written as 0B.
    /// </summary>
    private static void Write(global::elletra.FM_RESULT_TYPE en, global::ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(en)
        {
            case (global::elletra.FM_RESULT_TYPE)0: global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
            case (global::elletra.FM_RESULT_TYPE)1: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
            case (global::elletra.FM_RESULT_TYPE)2: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
            case (global::elletra.FM_RESULT_TYPE)3: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
            case (global::elletra.FM_RESULT_TYPE)4: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest); break;
            case (global::elletra.FM_RESULT_TYPE)5: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest); break;
            case (global::elletra.FM_RESULT_TYPE)6: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, dest); break;
            case (global::elletra.FM_RESULT_TYPE)7: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, dest); break;
            case (global::elletra.FM_RESULT_TYPE)8: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, dest); break;
            case (global::elletra.FM_RESULT_TYPE)9: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, dest); break;
            case (global::elletra.FM_RESULT_TYPE)10: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, dest); break;
            case (global::elletra.FM_RESULT_TYPE)11: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, dest); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, en); break;
        }
    }
    /// <summary>
    /// Reads just the varint value, with no field header, and maps 0 through 11. Any other number,
    /// including a negative one, throws, and the value parameter is not used.
    /// </summary>
    private static global::elletra.FM_RESULT_TYPE Read(global::elletra.FM_RESULT_TYPE value, global::ProtoBuf.ProtoReader source)
    {
        global::elletra.FM_RESULT_TYPE result = default(global::elletra.FM_RESULT_TYPE);
        int tmp0 = source.ReadInt32();
        switch(tmp0)
        {
            default: source.ThrowEnumException(typeof(global::elletra.FM_RESULT_TYPE), tmp0); break;
            case 0: result = (global::elletra.FM_RESULT_TYPE)0; break;
            case 1: result = (global::elletra.FM_RESULT_TYPE)1; break;
            case 2: result = (global::elletra.FM_RESULT_TYPE)2; break;
            case 3: result = (global::elletra.FM_RESULT_TYPE)3; break;
            case 4: result = (global::elletra.FM_RESULT_TYPE)4; break;
            case 5: result = (global::elletra.FM_RESULT_TYPE)5; break;
            case 6: result = (global::elletra.FM_RESULT_TYPE)6; break;
            case 7: result = (global::elletra.FM_RESULT_TYPE)7; break;
            case 8: result = (global::elletra.FM_RESULT_TYPE)8; break;
            case 9: result = (global::elletra.FM_RESULT_TYPE)9; break;
            case 10: result = (global::elletra.FM_RESULT_TYPE)10; break;
            case 11: result = (global::elletra.FM_RESULT_TYPE)11; break;
        }
        return result;
    }
    /// <summary>
    /// FMBeginReq has no known fields. Only the extension data captured on read is written back,
    /// after the exact-type check.
    /// </summary>
    private static void Write(global::elletra.FMBeginReq value, global::ProtoBuf.ProtoWriter dest)
    {
        if(value.GetType()!=typeof(global::elletra.FMBeginReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMBeginReq), value.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Every field goes to extension data. An empty input gives a new FMBeginReq from the check
    /// after the loop.
    /// </summary>
    private static global::elletra.FMBeginReq Read(global::elletra.FMBeginReq value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    if(value==null) { value = new global::elletra.FMBeginReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if(value==null) { value = new global::elletra.FMBeginReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the result code as field 1 and then the preserved unknown fields. A result of 3
    /// produces 08 03 followed by any extension bytes.
    /// </summary>
    private static void Write(global::elletra.FMBeginRes value, global::ProtoBuf.ProtoWriter dest)
    {
        if(value.GetType()!=typeof(global::elletra.FMBeginRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMBeginRes), value.GetType());
        var tmp1 = value.FM_RESULT_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // The 0 to 11 mapping is repeated inline from the standalone FM_RESULT_TYPE writer. Adding
        // a code means updating this switch, the FMChannelChangeRes switch and both readers
        // together.
        switch(tmp1)
        {
            case (global::elletra.FM_RESULT_TYPE)0: global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
            case (global::elletra.FM_RESULT_TYPE)1: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
            case (global::elletra.FM_RESULT_TYPE)2: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
            case (global::elletra.FM_RESULT_TYPE)3: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
            case (global::elletra.FM_RESULT_TYPE)4: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest); break;
            case (global::elletra.FM_RESULT_TYPE)5: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest); break;
            case (global::elletra.FM_RESULT_TYPE)6: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, dest); break;
            case (global::elletra.FM_RESULT_TYPE)7: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, dest); break;
            case (global::elletra.FM_RESULT_TYPE)8: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, dest); break;
            case (global::elletra.FM_RESULT_TYPE)9: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, dest); break;
            case (global::elletra.FM_RESULT_TYPE)10: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, dest); break;
            case (global::elletra.FM_RESULT_TYPE)11: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, dest); break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp1); break;
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// read_val sits outside the loop, so a repeated field 1 leaves the last mapped code in
    /// FM_RESULT_TYPE. An unmapped code throws before anything is assigned.
    /// </summary>
    private static global::elletra.FMBeginRes Read(global::elletra.FMBeginRes value, global::ProtoBuf.ProtoReader source)
    {
        global::elletra.FM_RESULT_TYPE read_val = default(global::elletra.FM_RESULT_TYPE);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if(value==null) { value = new global::elletra.FMBeginRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // A negative code is read as a negative int32 and also reaches the throwing
                    // default branch.
                    int tmp0 = source.ReadInt32();
                    switch (tmp0)
                    {
                        default: source.ThrowEnumException(typeof(global::elletra.FM_RESULT_TYPE), tmp0); break;
                        case 0: read_val = (global::elletra.FM_RESULT_TYPE)0; break;
                        case 1: read_val = (global::elletra.FM_RESULT_TYPE)1; break;
                        case 2: read_val = (global::elletra.FM_RESULT_TYPE)2; break;
                        case 3: read_val = (global::elletra.FM_RESULT_TYPE)3; break;
                        case 4: read_val = (global::elletra.FM_RESULT_TYPE)4; break;
                        case 5: read_val = (global::elletra.FM_RESULT_TYPE)5; break;
                        case 6: read_val = (global::elletra.FM_RESULT_TYPE)6; break;
                        case 7: read_val = (global::elletra.FM_RESULT_TYPE)7; break;
                        case 8: read_val = (global::elletra.FM_RESULT_TYPE)8; break;
                        case 9: read_val = (global::elletra.FM_RESULT_TYPE)9; break;
                        case 10: read_val = (global::elletra.FM_RESULT_TYPE)10; break;
                        case 11: read_val = (global::elletra.FM_RESULT_TYPE)11; break;
                    }
                    value.FM_RESULT_TYPE = read_val;
                    break;
                default:
                    if(value==null) { value = new global::elletra.FMBeginRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if(value==null) { value = new global::elletra.FMBeginRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// FMChangeInfo carries no known fields. Writing it emits only the unknown fields kept from a
    /// previous read.
    /// </summary>
    private static void Write(global::elletra.FMChangeInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if(value.GetType()!=typeof(global::elletra.FMChangeInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMChangeInfo), value.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Every field number falls into the default branch and is kept as extension data. An empty
    /// input still returns a new instance.
    /// </summary>
    private static global::elletra.FMChangeInfo Read(global::elletra.FMChangeInfo value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    if(value==null) { value = new global::elletra.FMChangeInfo(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if(value==null) { value = new global::elletra.FMChangeInfo(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Both indexes are written every time, in the order field 1 then field 2. With serverIndex 3
    /// and ChannelIndex 7 the output begins 08 03 10 07, where 0x10 is (2 &lt;&lt; 3) | 0.
    /// </summary>
    private static void Write(global::elletra.FMChannelChangeReq value, global::ProtoBuf.ProtoWriter dest)
    {
        if(value.GetType()!=typeof(global::elletra.FMChannelChangeReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMChannelChangeReq), value.GetType());
        var tmp1 = value.serverIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // WriteUInt32 writes an unsigned varint, so values of 128 or more take several bytes. For
        // example, 300 becomes AC 02.
        ProtoBuf.ProtoWriter.WriteUInt32(tmp1, dest);
        var tmp2 = value.ChannelIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(tmp2, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Fields may arrive in any order. Each case sets only its own property, so a field missing
    /// from the input leaves that property untouched.
    /// </summary>
    private static global::elletra.FMChannelChangeReq Read(global::elletra.FMChannelChangeReq value, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if(value==null) { value = new global::elletra.FMChannelChangeReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // ReadUInt32 decodes field 1 as an unsigned varint into serverIndex. This
                    // matches the field number used by the writer above.
                    uint tmp1 = source.ReadUInt32();
                    value.serverIndex = tmp1;
                    break;
                case 2:
                    if(value==null) { value = new global::elletra.FMChannelChangeReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Field 2 goes to ChannelIndex. Here the server index comes first, the reverse
                    // of the 3 and 4 numbering in EachModeAccessRes.
                    uint tmp2 = source.ReadUInt32();
                    value.ChannelIndex = tmp2;
                    break;
                default:
                    if(value==null) { value = new global::elletra.FMChannelChangeReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        // An empty request still produces an instance, so the caller gets an object even when no
        // index was sent.
        if(value==null) { value = new global::elletra.FMChannelChangeReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the same field-1 result layout as FMBeginRes, so the two responses look identical on
    /// the wire for their known fields.
    /// </summary>
    private static void Write(global::elletra.FMChannelChangeRes value, global::ProtoBuf.ProtoWriter dest)
    {
        // The check rejects subclasses of FMChannelChangeRes, because only the base layout below
        // is written.
        if(value.GetType()!=typeof(global::elletra.FMChannelChangeRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.FMChannelChangeRes), value.GetType());
        var tmp1 = value.FM_RESULT_TYPE;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(tmp1)
        {
            case (global::elletra.FM_RESULT_TYPE)0: global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
            case (global::elletra.FM_RESULT_TYPE)1: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
            case (global::elletra.FM_RESULT_TYPE)2: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
            case (global::elletra.FM_RESULT_TYPE)3: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
            case (global::elletra.FM_RESULT_TYPE)4: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest); break;
            case (global::elletra.FM_RESULT_TYPE)5: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest); break;
            case (global::elletra.FM_RESULT_TYPE)6: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, dest); break;
            case (global::elletra.FM_RESULT_TYPE)7: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, dest); break;
            case (global::elletra.FM_RESULT_TYPE)8: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, dest); break;
            case (global::elletra.FM_RESULT_TYPE)9: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, dest); break;
            case (global::elletra.FM_RESULT_TYPE)10: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, dest); break;
            case (global::elletra.FM_RESULT_TYPE)11: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, dest); break;
            // Any value outside 0 to 11 throws here, before the extension data is appended.
            default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp1); break;
        }
        // Unknown fields captured when the response was read are written last, after field 1.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
}
