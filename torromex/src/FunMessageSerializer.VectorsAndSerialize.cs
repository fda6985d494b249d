public sealed partial class FunMessageSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes a Vector2 as two protobuf fields: posX as field 1 and posZ as field 2, each a 4-byte
    /// float, followed by any stored unknown fields. The value must not be null, because the first
    /// step calls GetType on it. The Read overload taking a Vector2 is its counterpart, and
    /// Serialize reaches this overload for key 159.
    /// </summary>
    private static void Write(torromex.Vector2 value, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type comparison rejects every subclass of Vector2. ThrowUnexpectedSubtype
        // throws for a subclass, so a derived object is never written as if it had only the base
        // fields. A plain Vector2 passes through.
        if ((object)value.GetType() != (object)typeof(torromex.Vector2))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(torromex.Vector2), value.GetType());
        // Both fields are written every time, with no check for zero or default. A posX of 0 still
        // costs a header byte plus four value bytes.
        float num1 = value.posX;
        // A header is the field number shifted left three bits, with the wire type in the low
        // bits. Fixed32 is 5, so field 1 becomes the tag byte 0x0D and field 2 becomes 0x15. For
        // posX = 1.5 and posZ = -2 the output is 0x0D, four little-endian float bytes, 0x15 and
        // four more bytes: ten bytes before any extension data.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num1, dest);
        float num2 = value.posZ;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num2, dest);
        // Replays the fields that an earlier Read put into extension storage because it had no
        // case for them, so unknown fields survive a read-then-write round trip. They are written
        // after the known fields, and protobuf readers do not depend on field order. The cast
        // relies on Vector2 implementing ProtoBuf.IExtensible; if it did not, the cast would throw
        // InvalidCastException.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, dest);
    }

    /// <summary>
    /// Merges the fields from source into value and returns the result. If value is null, a new
    /// Vector2 is created at the first field seen, or after the loop if the message has no fields,
    /// so the result is never null. Fields absent from the stream keep whatever value already held:
    /// passing {posX=3, posZ=4} and reading only field 2 with 7 returns {posX=3, posZ=7}.
    /// </summary>
    private static torromex.Vector2 Read(torromex.Vector2 value, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, and 0 once the message being read ends.
        // The loop therefore stops at the message boundary, and any field number greater than zero
        // is handled by one of the cases below.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // Fields may arrive in any order and may repeat, and each case simply overwrites
                // the property. If field 1 arrives twice, first 1.0 and then 2.0, posX ends as
                // 2.0.
                case 1:
                    // The same null check appears in every case because the instance is created
                    // lazily at the first field, whatever its number. Later iterations find value
                    // already set and skip the block.
                    if ((object) value == null)
                    {
                        torromex.Vector2 instance = new torromex.Vector2();
                        // NoteObject registers the new instance with the reader right after
                        // construction, before any field is read into it. This way the reader's
                        // object tracking sees the object from the start.
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    // ReadSingle consumes the four Fixed32 bytes that Write emitted for this field
                    // and converts them back to the same float.
                    value.posX = source.ReadSingle();
                    continue;
                case 2:
                    if ((object) value == null)
                    {
                        torromex.Vector2 instance = new torromex.Vector2();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    value.posZ = source.ReadSingle();
                    continue;
                // A field number other than 1 or 2 is not dropped. AppendExtensionData copies it
                // into the object's extension storage, and the Write overload later emits it after
                // posX and posZ. An object is created first because the data needs somewhere to
                // live.
                default:
                    if ((object) value == null)
                    {
                        torromex.Vector2 instance = new torromex.Vector2();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    source.AppendExtensionData((ProtoBuf.IExtensible) value);
                    continue;
            }
        }
        // value can still be null here only when the loop saw no field header at all, such as an
        // empty embedded message. Creating the instance here gives callers an object with default
        // posX and posZ instead of null.
        if ((object) value == null)
        {
            torromex.Vector2 instance = new torromex.Vector2();
            ProtoBuf.ProtoReader.NoteObject((object) instance, source);
            value = instance;
        }
        // The same reference that was passed in is returned when value was non-null. A new object
        // is returned only when the caller passed null.
        return value;
    }

    /// <summary>
    /// Uses the Vector2 writer's layout with three floats: posX as field 1, posY as field 2 and
    /// posZ as field 3, all Fixed32, then extension data. Serialize reaches it for key 160. Field
    /// 3's tag byte is (3 &lt;&lt; 3) | 5 = 0x1D, so a Vector3 without extension data always
    /// encodes to fifteen bytes.
    /// </summary>
    private static void Write(torromex.Vector3 value, ProtoBuf.ProtoWriter dest)
    {
        // As in the Vector2 writer, a subclass of Vector3 makes ThrowUnexpectedSubtype throw
        // before anything is written.
        if ((object)value.GetType() != (object)typeof(torromex.Vector3))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(torromex.Vector3), value.GetType());
        float num1 = value.posX;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num1, dest);
        float num2 = value.posY;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num2, dest);
        // posZ is field 3 here but field 2 in Vector2. The two encodings are not interchangeable:
        // a Vector2 message read as a Vector3 puts its posZ into posY.
        float num3 = value.posZ;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num3, dest);
        // Unknown fields stored by the Vector3 reader are written back after field 3.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, dest);
    }

    /// <summary>
    /// Mirrors the Vector2 reader with one more case. Field 2 now fills posY and field 3 fills
    /// posZ. Lazy creation, merging into an existing object, last-one-wins for repeated fields and
    /// extension storage all work the same way.
    /// </summary>
    private static torromex.Vector3 Read(torromex.Vector3 value, ProtoBuf.ProtoReader source)
    {
        int num;
        // The loop ends when ReadFieldHeader returns 0 at the end of this message.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object) value == null)
                    {
                        torromex.Vector3 instance = new torromex.Vector3();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    value.posX = source.ReadSingle();
                    continue;
                case 2:
                    if ((object) value == null)
                    {
                        torromex.Vector3 instance = new torromex.Vector3();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    // Field 2 is posY for this type. Field 2 is posZ only in Vector2.
                    value.posY = source.ReadSingle();
                    continue;
                case 3:
                    if ((object) value == null)
                    {
                        torromex.Vector3 instance = new torromex.Vector3();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    value.posZ = source.ReadSingle();
                    continue;
                // Any number other than 1, 2 or 3 goes to extension storage, just as in the
                // Vector2 reader.
                default:
                    if ((object) value == null)
                    {
                        torromex.Vector3 instance = new torromex.Vector3();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    source.AppendExtensionData((ProtoBuf.IExtensible) value);
                    continue;
            }
        }
        // As in the other readers, only a message with no fields leaves value null at this point,
        // giving an all-zero Vector3.
        if ((object) value == null)
        {
            torromex.Vector3 instance = new torromex.Vector3();
            ProtoBuf.ProtoReader.NoteObject((object) instance, source);
            value = instance;
        }
        return value;
    }

    /// <summary>
    /// Writes rotX, rotY, rotZ and rotW as fields 1 to 4, each Fixed32, then extension data. Key
    /// 161 in Serialize leads here. Field 4's tag is (4 &lt;&lt; 3) | 5 = 0x25, and without
    /// extension data the encoding is always twenty bytes.
    /// </summary>
    private static void Write(torromex.Vector4 value, ProtoBuf.ProtoWriter dest)
    {
        // A subclass of Vector4 is rejected by ThrowUnexpectedSubtype, the same as for the two
        // smaller vector types.
        if ((object)value.GetType() != (object)typeof(torromex.Vector4))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(torromex.Vector4), value.GetType());
        float num1 = value.rotX;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num1, dest);
        float num2 = value.rotY;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num2, dest);
        float num3 = value.rotZ;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num3, dest);
        float num4 = value.rotW;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num4, dest);
        // Stored unknown fields come last, after field 4.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, dest);
    }

    /// <summary>
    /// Reads fields 1 to 4 into rotX, rotY, rotZ and rotW, with the same lazy creation, merge and
    /// unknown-field rules as the Vector2 reader. A message carrying only field 4 sets rotW and
    /// leaves the other three at their earlier values, or at their defaults if a new object was
    /// created.
    /// </summary>
    private static torromex.Vector4 Read(torromex.Vector4 value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object) value == null)
                    {
                        torromex.Vector4 instance = new torromex.Vector4();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    value.rotX = source.ReadSingle();
                    continue;
                case 2:
                    if ((object) value == null)
                    {
                        torromex.Vector4 instance = new torromex.Vector4();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    value.rotY = source.ReadSingle();
                    continue;
                case 3:
                    if ((object) value == null)
                    {
                        torromex.Vector4 instance = new torromex.Vector4();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    value.rotZ = source.ReadSingle();
                    continue;
                // Field 4 exists only for this type. The Vector2 and Vector3 readers send a field
                // 4 to extension storage.
                case 4:
                    if ((object) value == null)
                    {
                        torromex.Vector4 instance = new torromex.Vector4();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    value.rotW = source.ReadSingle();
                    continue;
                default:
                    if ((object) value == null)
                    {
                        torromex.Vector4 instance = new torromex.Vector4();
                        ProtoBuf.ProtoReader.NoteObject((object) instance, source);
                        value = instance;
                    }
                    // A number outside 1 to 4 is kept in extension storage, so it is written again
                    // by the Vector4 writer.
                    source.AppendExtensionData((ProtoBuf.IExtensible) value);
                    continue;
            }
        }
        // Reached with value still null only for an empty message, which returns a Vector4 whose
        // four components are all default.
        if ((object) value == null)
        {
            torromex.Vector4 instance = new torromex.Vector4();
            ProtoBuf.ProtoReader.NoteObject((object) instance, source);
            value = instance;
        }
        return value;
    }

    /// <summary>
    /// Maps a CLR type to the integer key that Serialize switches on, by looking it up in
    /// knownTypes. The keys found here must agree with the case numbers in Serialize. For example,
    /// typeof(torromex.Vector3) has to map to 160 for its values to reach the Vector3 writer.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        int num;
        if (FunMessageSerializer.knownTypes.TryGetValue(type, out num))
            return num;
        // -1 is the result for any type missing from knownTypes. No case in Serialize matches a
        // negative key.
        return -1;
    }

    /// <summary>
    /// Sends a value to the Write overload for its key. Each case casts value to one type, and that
    /// cast is what makes C# overload resolution pick the matching Write. If value is not of the
    /// type the key stands for, the cast throws InvalidCastException before anything is written to
    /// dest.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
    {
        switch (key)
        {
            // Keys 0 to 4 are funapi message types, 5 to 99 are elletra types and 100 to 161 are
            // torromex types. Each key has exactly one case.
            case 0:
                Write((funapi.management.maintenance_message.MaintenanceMessage)value, dest);
                return;
            case 1:
                Write((funapi.network.fun_message.FunMessage)value, dest);
                return;
            case 2:
                Write((funapi.network.ping_message.FunPingMessage)value, dest);
                return;
            case 3:
                Write((funapi.service.multicast_message.FunChatMessage)value, dest);
                return;
            case 4:
                Write((funapi.service.multicast_message.FunMulticastMessage)value, dest);
                return;
            case 5:
                // Enum types also have their own keys. This cast unboxes value, so value must hold
                // a boxed value of this enum for the call to reach the Write overload that takes
                // it.
                Write((elletra.ACCESS_RESULT_TYPE)value, dest);
                return;
            case 6:
                Write((elletra.ACCESS_TYPE)value, dest);
                return;
            case 7:
                Write((elletra.AccessReq)value, dest);
                return;
            case 8:
                Write((elletra.AccessRes)value, dest);
                return;
            case 9:
                Write((elletra.BeginInfo)value, dest);
                return;
            case 10:
                Write((elletra.CHANNEL_USER_INVITE_STATUS)value, dest);
                return;
            case 11:
                Write((elletra.CHANNEL_USER_STATUS)value, dest);
                return;
            case 12:
                Write((elletra.ChannelInfos)value, dest);
                return;
            case 13:
                Write((elletra.ChannelUsers)value, dest);
                return;
            case 14:
                Write((elletra.CHAT_RESULT_TYPE)value, dest);
                return;
            case 15:
                Write((elletra.CHAT_TYPE)value, dest);
                return;
            case 16:
                Write((elletra.ChatChannelChangeReq)value, dest);
                return;
            case 17:
                Write((elletra.ChatChannelChangeRes)value, dest);
                return;
            case 18:
                Write((elletra.ChatInfo)value, dest);
                return;
            case 19:
                Write((elletra.ChatReq)value, dest);
                return;
            case 20:
                Write((elletra.ChattingChannelInfo)value, dest);
                return;
            case 21:
                Write((elletra.ChatXXRes)value, dest);
                return;
            case 22:
                Write((elletra.EachModeAccessReq)value, dest);
                return;
            case 23:
                Write((elletra.EachModeAccessRes)value, dest);
                return;
            case 24:
                Write((elletra.EXIT_RESULT_TYPE)value, dest);
                return;
            case 25:
                Write((elletra.ExitReq)value, dest);
                return;
            case 26:
                Write((elletra.ExitRes)value, dest);
                return;
            case 27:
                Write((elletra.FM_INVITE_DENIED_RESULT_TYPE)value, dest);
                return;
            case 28:
                Write((elletra.FM_RESULT_TYPE)value, dest);
                return;
            case 29:
                Write((elletra.FMBeginReq)value, dest);
                return;
            case 30:
                Write((elletra.FMBeginRes)value, dest);
                return;
            case 31:
                Write((elletra.FMChangeInfo)value, dest);
                return;
            case 32:
                Write((elletra.FMChannelChangeReq)value, dest);
                return;
            case 33:
                Write((elletra.FMChannelChangeRes)value, dest);
                return;
            case 34:
                Write((elletra.FMChannelInfo)value, dest);
                return;
            case 35:
                Write((elletra.FMChannelInfoReq)value, dest);
                return;
            case 36:
                Write((elletra.FMChannelInfoRes)value, dest);
                return;
            case 37:
                Write((elletra.FMInviteDeniedReq)value, dest);
                return;
            case 38:
                Write((elletra.FMInviteDeniedRes)value, dest);
                return;
            case 39:
                Write((elletra.FMMakeRoomReq)value, dest);
                return;
            case 40:
                Write((elletra.FMMakeRoomRes)value, dest);
                return;
            case 41:
                Write((elletra.FMReadyReq)value, dest);
                return;
            case 42:
                Write((elletra.FMReadyRes)value, dest);
                return;
            case 43:
                Write((elletra.FMRoomInfo)value, dest);
                return;
            case 44:
                Write((elletra.FMRoomInviteAnswerReq)value, dest);
                return;
            case 45:
                Write((elletra.FMRoomInviteAnswerRes)value, dest);
                return;
            case 46:
                Write((elletra.FMRoomInviteByMasterRes)value, dest);
                return;
            case 47:
                Write((elletra.FMRoomInviteRejectRes)value, dest);
                return;
            case 48:
                Write((elletra.FMRoomInviteReq)value, dest);
                return;
            case 49:
                Write((elletra.FMRoomInviteRes)value, dest);
                return;
            case 50:
                Write((elletra.FMRoomKickedByMasterInfo)value, dest);
                return;
            case 51:
                Write((elletra.FMRoomKickReq)value, dest);
                return;
            case 52:
                Write((elletra.FMRoomKickRes)value, dest);
                return;
            case 53:
                Write((elletra.FMServerInfoReq)value, dest);
                return;
            case 54:
                Write((elletra.FMServerInfoRes)value, dest);
                return;
            case 55:
                Write((elletra.FMSetRoomSlotInfo)value, dest);
                return;
            case 56:
                Write((elletra.FMSetRoomSlotReq)value, dest);
                return;
            case 57:
                Write((elletra.FMSetRoomSlotRes)value, dest);
                return;
            case 58:
                Write((elletra.GM_MATCH_RESULT)value, dest);
                return;
            case 59:
                Write((elletra.GM_MATCH_STATUS)value, dest);
                return;
            case 60:
                Write((elletra.GM_RESULT_TYPE)value, dest);
                return;
            case 61:
                Write((elletra.GMBeginReq)value, dest);
                return;
            case 62:
                Write((elletra.GMBeginRes)value, dest);
                return;
            case 63:
                Write((elletra.GMEndInfo)value, dest);
                return;
            case 64:
                Write((elletra.GMEndInfos)value, dest);
                return;
            case 65:
                Write((elletra.GMEndReq)value, dest);
                return;
            case 66:
                Write((elletra.GMJoinToRoomReq)value, dest);
                return;
            case 67:
                Write((elletra.GMJoinToRoomRes)value, dest);
                return;
            case 68:
                Write((elletra.GMReadyReq)value, dest);
                return;
            case 69:
                Write((elletra.GMReadyRes)value, dest);
                return;
            case 70:
                Write((elletra.GMSearchingCancelReq)value, dest);
                return;
            case 71:
                Write((elletra.GMSearchingCancelRes)value, dest);
                return;
            case 72:
                Write((elletra.GMSetRoomSlotReq)value, dest);
                return;
            case 73:
                Write((elletra.GMSetRoomSlotRes)value, dest);
                return;
            case 74:
                Write((elletra.GMUserInfoReq)value, dest);
                return;
            case 75:
                Write((elletra.GMUserInfoRes)value, dest);
                return;
            case 76:
                Write((elletra.GTM_RESULT_TYPE)value, dest);
                return;
            case 77:
                Write((elletra.GTMFinalResultInfo)value, dest);
                return;
            case 78:
                Write((elletra.GTMInfoReq)value, dest);
                return;
            case 79:
                Write((elletra.GTMInfoRes)value, dest);
                return;
            case 80:
                Write((elletra.GTMJoinToRoomReq)value, dest);
                return;
            case 81:
                Write((elletra.GTMJoinToRoomRes)value, dest);
                return;
            case 82:
                Write((elletra.GTMSetRoomSlotReq)value, dest);
                return;
            case 83:
                Write((elletra.GTMSetRoomSlotRes)value, dest);
                return;
            case 84:
                Write((elletra.IM_SEARCHING_CANCEL_RESULT_TYPE)value, dest);
                return;
            case 85:
                Write((elletra.IM_SUBSCRIT_RESULT_TYPE)value, dest);
                return;
            case 86:
                Write((elletra.IMSearchingCancelReq)value, dest);
                return;
            case 87:
                Write((elletra.IMSearchingCancelRes)value, dest);
                return;
            case 88:
                Write((elletra.IMSubscriptReq)value, dest);
                return;
            case 89:
                Write((elletra.IMSubscriptRes)value, dest);
                return;
            case 90:
                Write((elletra.IMUserCountInfo)value, dest);
                return;
            case 91:
                Write((elletra.PVP_QUIT_RESULT_TYPE)value, dest);
                return;
            case 92:
                Write((elletra.PvPQuitReq)value, dest);
                return;
            case 93:
                Write((elletra.PvPQuitRes)value, dest);
                return;
            case 94:
                Write((elletra.PvPUserInfos)value, dest);
                return;
            case 95:
                Write((elletra.ROOM_USER_STATUS)value, dest);
                return;
            case 96:
                Write((elletra.RoomSlot)value, dest);
                return;
            case 97:
                Write((elletra.RoomUsers)value, dest);
                return;
            case 98:
                Write((elletra.ServerInfos)value, dest);
                return;
            case 99:
                Write((elletra.UserComplexity)value, dest);
                return;
            case 100:
                Write((torromex.ACTION_TYPE)value, dest);
                return;
            case 101:
                Write((torromex.ActionFailRes)value, dest);
                return;
            case 102:
                Write((torromex.ActionInfo)value, dest);
                return;
            case 103:
                Write((torromex.ActionReq)value, dest);
                return;
            case 104:
                Write((torromex.ActionTerminateInfo)value, dest);
                return;
            case 105:
                Write((torromex.ApplyFunctionInfos)value, dest);
                return;
            case 106:
                Write((torromex.ApplyFunctionTerminateInfo)value, dest);
                return;
            case 107:
                Write((torromex.BuffMaxHPIncreaseInfo)value, dest);
                return;
            case 108:
                Write((torromex.ColliderJudgeReq)value, dest);
                return;
            case 109:
                Write((torromex.DashEndInfo)value, dest);
                return;
            case 110:
                Write((torromex.DashEndReq)value, dest);
                return;
            case 111:
                Write((torromex.DashStartInfo)value, dest);
                return;
            case 112:
                Write((torromex.DashStartReq)value, dest);
                return;
            case 113:
                Write((torromex.DropPeerInfo)value, dest);
                return;
            case 114:
                Write((torromex.EffectInfo)value, dest);
                return;
            case 115:
                Write((torromex.EffectInfos)value, dest);
                return;
            case 116:
                Write((torromex.EndReq)value, dest);
                return;
            case 117:
                Write((torromex.HPInfo)value, dest);
                return;
            case 118:
                Write((torromex.LocationInfo)value, dest);
                return;
            case 119:
                Write((torromex.MatchBeginInfo)value, dest);
                return;
            case 120:
                Write((torromex.MatchEndInfo)value, dest);
                return;
            case 121:
                Write((torromex.MatchProgressInfo)value, dest);
                return;
            case 122:
                Write((torromex.MatchProgressReq)value, dest);
                return;
            case 123:
                Write((torromex.MetamorphosisEnergyChangeInfo)value, dest);
                return;
            case 124:
                Write((torromex.MoveMoveInfo)value, dest);
                return;
            case 125:
                Write((torromex.MoveMoveReq)value, dest);
                return;
            case 126:
                Write((torromex.MoveStartAnicurveInfo)value, dest);
                return;
            case 127:
                Write((torromex.MoveStartAnicurveReq)value, dest);
                return;
            case 128:
                Write((torromex.MoveStartBePulledInfo)value, dest);
                return;
            case 129:
                Write((torromex.MoveStartBePulledReq)value, dest);
                return;
            case 130:
                Write((torromex.MoveStartDashInfo)value, dest);
                return;
            case 131:
                Write((torromex.MoveStartDashReq)value, dest);
                return;
            case 132:
                Write((torromex.MoveStartGenInfo)value, dest);
                return;
            case 133:
                Write((torromex.MoveStartGenReq)value, dest);
                return;
            case 134:
                Write((torromex.MoveStopInfo)value, dest);
                return;
            case 135:
                Write((torromex.MoveStopReq)value, dest);
                return;
            case 136:
                Write((torromex.MoveStopRightNowInfo)value, dest);
                return;
            case 137:
                Write((torromex.MoveStopRightNowReq)value, dest);
                return;
            case 138:
                Write((torromex.OBJECT_TYPE)value, dest);
                return;
            case 139:
                Write((torromex.PeerLatencyInfo)value, dest);
                return;
            case 140:
                Write((torromex.PeerLatencyInfos)value, dest);
                return;
            case 141:
                Write((torromex.PeerLatencyReq)value, dest);
                return;
            case 142:
                Write((torromex.PingReq)value, dest);
                return;
            case 143:
                Write((torromex.PongRes)value, dest);
                return;
            case 144:
                Write((torromex.PositionUpdateReq)value, dest);
                return;
            case 145:
                Write((torromex.ProgressInfos)value, dest);
                return;
            case 146:
                Write((torromex.PVP_ACCESS_RESULT_TYPE)value, dest);
                return;
            case 147:
                Write((torromex.PVP_AccessReq)value, dest);
                return;
            case 148:
                Write((torromex.PVP_AccessRes)value, dest);
                return;
            case 149:
                Write((torromex.PVP_EXIT_RESULT_TYPE)value, dest);
                return;
            case 150:
                Write((torromex.PVP_ExitReq)value, dest);
                return;
            case 151:
                Write((torromex.PVP_ExitRes)value, dest);
                return;
            case 152:
                Write((torromex.RevivalInfo)value, dest);
                return;
            case 153:
                Write((torromex.TEAM_TYPE)value, dest);
                return;
            case 154:
                Write((torromex.UserInfo)value, dest);
                return;
            case 155:
                Write((torromex.UserInfos)value, dest);
                return;
            case 156:
                Write((torromex.UserTransform)value, dest);
                return;
            case 157:
                Write((torromex.UseSkillReq)value, dest);
                return;
            case 158:
                Write((torromex.UseSkillReqInfo)value, dest);
                return;
            // The three vector keys lead to the Fixed32 vector writers defined at the top of this
            // class.
            case 159:
                Write((torromex.Vector2)value, dest);
                return;
            case 160:
                Write((torromex.Vector3)value, dest);
                return;
            case 161:
                Write((torromex.Vector4)value, dest);
                return;
            // An unmatched key, such as -1 or anything above 161, returns without writing or
            // throwing. Nothing is emitted for the value, and the caller gets no signal that it
            // was skipped.
            default:
                return;
        }
    }
}
