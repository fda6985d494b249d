/*
 * Converts the chat and mode-access message objects to and from the protocol-buffer wire format,
 * using one pair of static Write and Read methods per message type. Each Read loops over field
 * headers and creates the target object lazily, on the first field or at the end, so an empty
 * message still yields an object. It maps integer codes to enum members and hands unknown field
 * numbers to the object's extension store. Each Write first requires the exact runtime type, then
 * emits known fields in field-number order and finishes by replaying stored extension data, so
 * unrecognised fields survive a read-then-write round trip. List elements are written and read by
 * calling the element type's own Write or Read inside a length-delimited sub-item.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;


public sealed partial class FunMessageSerializer : TypeModel
{
	

	/* ChatChannelChangeRes */
	private static global::elletra.ChatChannelChangeRes Read(global::elletra.ChatChannelChangeRes instance, ProtoBuf.ProtoReader reader)
	{
		// The local starts at the zero-coded member only so it is definitely assigned. Every
		// accepted wire value overwrites it before it is stored, and any other value throws first.
		global::elletra.CHAT_RESULT_TYPE item = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_SUCCESS;
		int num;
		// ReadFieldHeader returns the field number decoded from the next tag, and 0 when the
		// current message or sub-item has no bytes left, which ends the loop. For example, a tag
		// byte of 0x08 is field 1 with wire type varint (1 << 3 | 0).
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			// Field 1 is the only field this reader knows; any other number skips the switch and
			// goes to the extension handling below.
			case 1:
				// The object is created only when a field arrives and the caller passed null. A
				// non-null instance is filled in place, so fields absent from the stream keep
				// whatever values it already had.
				if (instance == null)
				{
					instance = new global::elletra.ChatChannelChangeRes();
					// NoteObject registers the newly created object with the reader right after
					// construction, before any of its fields are read.
					ProtoReader.NoteObject(instance, reader);
				}
				// The code is read as a signed 32-bit varint and mapped case by case rather than
				// cast, so only listed codes can produce an enum value.
				int value = reader.ReadInt32();
				switch (value)
				{
				default:
					// A code outside the listed cases throws here, so the assignment after the
					// switch is reached only with a mapped value.
					reader.ThrowEnumException(typeof(global::elletra.CHAT_RESULT_TYPE), value);
					break;
				case 0:
					item = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_SUCCESS;
					break;
				case 1:
					item = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_BUSY;
					break;
				case 2:
					item = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_FAIL;
					break;
				case 3:
					item = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_WORMHOLE_ALREADY_EXISTED;
					break;
				}
				instance.CHAT_RESULT_TYPE = item;
				continue;
			}
			// Reached only for field numbers the switch does not handle. The field's bytes are
			// appended to the object's extension data instead of being discarded.
			if (instance == null)
			{
				instance = new global::elletra.ChatChannelChangeRes();
				ProtoReader.NoteObject(instance, reader);
			}
			ProtoBuf.IExtensible extensionObject = instance;
			reader.AppendExtensionData(extensionObject);
		}
		// An empty message, or a zero-length sub-item, reads no headers at all, so the object is
		// created here; Read therefore never returns null.
		if (instance == null)
		{
			instance = new global::elletra.ChatChannelChangeRes();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/* ChatInfo */
	private static void Write(global::elletra.ChatInfo instance, ProtoBuf.ProtoWriter writer)
	{
		// The runtime type must match exactly, so a subclass instance throws rather than being
		// written with only the base fields.
		if (instance.GetType() != typeof(global::elletra.ChatInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChatInfo), instance.GetType());
		}
		global::elletra.CHAT_TYPE CHAT_TYPE = instance.CHAT_TYPE;
		// The field-1 tag is written before the enum value is checked, so an unmapped member
		// throws after the tag has already gone to the writer.
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		// Each member is translated to a fixed wire code from 0 to 7, so the code written depends
		// only on which member is set, not on the enum's numeric value.
		switch (CHAT_TYPE)
		{
		case global::elletra.CHAT_TYPE.FRIEND_CHANNEL:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case global::elletra.CHAT_TYPE.FRIEND_ROOM:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case global::elletra.CHAT_TYPE.INDIVIDUAL_CHANNEL:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case global::elletra.CHAT_TYPE.INDIVIDUAL_ROOM:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case global::elletra.CHAT_TYPE.GUILD_CHANNEL:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case global::elletra.CHAT_TYPE.GUILD_ROOM:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case global::elletra.CHAT_TYPE.ENTIRE_CHAT:
			ProtoWriter.WriteInt32(6, writer);
			break;
		case global::elletra.CHAT_TYPE.SYSTEM_MSG:
			ProtoWriter.WriteInt32(7, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, CHAT_TYPE);
			break;
		}
		// Strings are optional: a null name writes neither a header nor a value, and on read the
		// absence of field 2 leaves name unchanged.
		string name = instance.name;
		if (name != null)
		{
			// WireType.String is the length-delimited type, so the UTF-8 byte count comes before
			// the characters. The tag for field 2 with this wire type is 0x12 (2 << 3 | 2).
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		string msg = instance.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(msg, writer);
		}
		ProtoBuf.IExtensible instance2 = instance;
		// Extension data collected by an earlier Read is written after the known fields, so fields
		// this code does not recognise pass through unchanged.
		ProtoWriter.AppendExtensionData(instance2, writer);
	}
	private static global::elletra.ChatInfo Read(global::elletra.ChatInfo instance, ProtoBuf.ProtoReader reader)
	{
		// As in the other readers, this starting value only satisfies definite assignment; an
		// unlisted code throws before CHAT_TYPE is assigned.
		global::elletra.CHAT_TYPE item = global::elletra.CHAT_TYPE.FRIEND_CHANNEL;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::elletra.ChatInfo();
					ProtoReader.NoteObject(instance, reader);
				}
				// Codes 0 to 7 mirror the Write mapping above one to one, so a value written there
				// reads back as the same member.
				int value = reader.ReadInt32();
				switch (value)
				{
				default:
					reader.ThrowEnumException(typeof(global::elletra.CHAT_TYPE), value);
					break;
				case 0:
					item = global::elletra.CHAT_TYPE.FRIEND_CHANNEL;
					break;
				case 1:
					item = global::elletra.CHAT_TYPE.FRIEND_ROOM;
					break;
				case 2:
					item = global::elletra.CHAT_TYPE.INDIVIDUAL_CHANNEL;
					break;
				case 3:
					item = global::elletra.CHAT_TYPE.INDIVIDUAL_ROOM;
					break;
				case 4:
					item = global::elletra.CHAT_TYPE.GUILD_CHANNEL;
					break;
				case 5:
					item = global::elletra.CHAT_TYPE.GUILD_ROOM;
					break;
				case 6:
					item = global::elletra.CHAT_TYPE.ENTIRE_CHAT;
					break;
				case 7:
					item = global::elletra.CHAT_TYPE.SYSTEM_MSG;
					break;
				}
				instance.CHAT_TYPE = item;
				continue;
			case 2:
				if (instance == null)
				{
					instance = new global::elletra.ChatInfo();
					ProtoReader.NoteObject(instance, reader);
				}
				// Because of the null check, name is assigned only when ReadString yields a value,
				// and an existing name is never cleared by a null result.
				string name = reader.ReadString();
				if (name != null)
				{
					instance.name = name;
				}
				continue;
			case 3:
				if (instance == null)
				{
					instance = new global::elletra.ChatInfo();
					ProtoReader.NoteObject(instance, reader);
				}
				// Field 3 carries msg in this type, following name in field 2.
				string msg = reader.ReadString();
				if (msg != null)
				{
					instance.msg = msg;
				}
				continue;
			}
			if (instance == null)
			{
				instance = new global::elletra.ChatInfo();
				ProtoReader.NoteObject(instance, reader);
			}
			ProtoBuf.IExtensible extensionObject = instance;
			reader.AppendExtensionData(extensionObject);
		}
		if (instance == null)
		{
			instance = new global::elletra.ChatInfo();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/* ChatReq */
	private static void Write(global::elletra.ChatReq instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::elletra.ChatReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChatReq), instance.GetType());
		}
		// This shares ChatInfo's CHAT_TYPE table, but its text field is numbered differently: here
		// msg is field 2.
		global::elletra.CHAT_TYPE CHAT_TYPE = instance.CHAT_TYPE;
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		switch (CHAT_TYPE)
		{
		case global::elletra.CHAT_TYPE.FRIEND_CHANNEL:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case global::elletra.CHAT_TYPE.FRIEND_ROOM:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case global::elletra.CHAT_TYPE.INDIVIDUAL_CHANNEL:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case global::elletra.CHAT_TYPE.INDIVIDUAL_ROOM:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case global::elletra.CHAT_TYPE.GUILD_CHANNEL:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case global::elletra.CHAT_TYPE.GUILD_ROOM:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case global::elletra.CHAT_TYPE.ENTIRE_CHAT:
			ProtoWriter.WriteInt32(6, writer);
			break;
		case global::elletra.CHAT_TYPE.SYSTEM_MSG:
			ProtoWriter.WriteInt32(7, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, CHAT_TYPE);
			break;
		}
		string msg = instance.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(msg, writer);
		}
		// isYell is always written, false included, as a varint 0 or 1 under field 3 (tag 0x18),
		// unlike the optional string before it.
		bool isYell = instance.isYell;
		ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isYell, writer);
		ProtoBuf.IExtensible instance2 = instance;
		ProtoWriter.AppendExtensionData(instance2, writer);
	}
	private static global::elletra.ChatReq Read(global::elletra.ChatReq instance, ProtoBuf.ProtoReader reader)
	{
		global::elletra.CHAT_TYPE item = global::elletra.CHAT_TYPE.FRIEND_CHANNEL;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::elletra.ChatReq();
					ProtoReader.NoteObject(instance, reader);
				}
				// Decoding matches ChatInfo's reader exactly, codes 0 to 7, with any other code
				// thrown.
				int value = reader.ReadInt32();
				switch (value)
				{
				default:
					reader.ThrowEnumException(typeof(global::elletra.CHAT_TYPE), value);
					break;
				case 0:
					item = global::elletra.CHAT_TYPE.FRIEND_CHANNEL;
					break;
				case 1:
					item = global::elletra.CHAT_TYPE.FRIEND_ROOM;
					break;
				case 2:
					item = global::elletra.CHAT_TYPE.INDIVIDUAL_CHANNEL;
					break;
				case 3:
					item = global::elletra.CHAT_TYPE.INDIVIDUAL_ROOM;
					break;
				case 4:
					item = global::elletra.CHAT_TYPE.GUILD_CHANNEL;
					break;
				case 5:
					item = global::elletra.CHAT_TYPE.GUILD_ROOM;
					break;
				case 6:
					item = global::elletra.CHAT_TYPE.ENTIRE_CHAT;
					break;
				case 7:
					item = global::elletra.CHAT_TYPE.SYSTEM_MSG;
					break;
				}
				instance.CHAT_TYPE = item;
				continue;
			case 2:
				if (instance == null)
				{
					instance = new global::elletra.ChatReq();
					ProtoReader.NoteObject(instance, reader);
				}
				string msg = reader.ReadString();
				if (msg != null)
				{
					instance.msg = msg;
				}
				continue;
			case 3:
				if (instance == null)
				{
					instance = new global::elletra.ChatReq();
					ProtoReader.NoteObject(instance, reader);
				}
				// The boolean on the wire replaces whatever isYell held. If field 3 appears twice,
				// the later occurrence wins.
				instance.isYell = reader.ReadBoolean();
				continue;
			}
			if (instance == null)
			{
				instance = new global::elletra.ChatReq();
				ProtoReader.NoteObject(instance, reader);
			}
			ProtoBuf.IExtensible extensionObject = instance;
			reader.AppendExtensionData(extensionObject);
		}
		if (instance == null)
		{
			instance = new global::elletra.ChatReq();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/* ChattingChannelInfo */
	private static void Write(global::elletra.ChattingChannelInfo instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::elletra.ChattingChannelInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChattingChannelInfo), instance.GetType());
		}
		// Both counters are written unconditionally as unsigned varints, so a zero index still
		// produces the two bytes 0x08 0x00.
		uint index = instance.index;
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteUInt32(index, writer);
		// count goes under field 2 (tag 0x10). A value such as 300 needs two varint bytes: 0xAC
		// 0x02, with the low seven bits first and the continuation bit set on the first byte.
		uint count = instance.count;
		ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteUInt32(count, writer);
		ProtoBuf.IExtensible instance2 = instance;
		ProtoWriter.AppendExtensionData(instance2, writer);
	}
	private static global::elletra.ChattingChannelInfo Read(global::elletra.ChattingChannelInfo instance, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::elletra.ChattingChannelInfo();
					ProtoReader.NoteObject(instance, reader);
				}
				// ReadUInt32 decodes the varint. A repeated field 1 overwrites index, so the last
				// occurrence wins.
				instance.index = reader.ReadUInt32();
				continue;
			case 2:
				if (instance == null)
				{
					instance = new global::elletra.ChattingChannelInfo();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.count = reader.ReadUInt32();
				continue;
			}
			if (instance == null)
			{
				instance = new global::elletra.ChattingChannelInfo();
				ProtoReader.NoteObject(instance, reader);
			}
			ProtoBuf.IExtensible extensionObject = instance;
			reader.AppendExtensionData(extensionObject);
		}
		if (instance == null)
		{
			instance = new global::elletra.ChattingChannelInfo();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/* ChatXXRes */
	private static void Write(global::elletra.ChatXXRes instance, ProtoBuf.ProtoWriter writer)
	{
		// The runtime type must match exactly; a subclass instance throws instead of being
		// written.
		if (instance.GetType() != typeof(global::elletra.ChatXXRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChatXXRes), instance.GetType());
		}
		global::elletra.ACCESS_RESULT_TYPE accessResultType = instance.ACCESS_RESULT_TYPE;
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		// ACCESS_RESULT_TYPE members map to codes 0 to 6; EachModeAccessRes writes its field 1
		// with the same table.
		switch (accessResultType)
		{
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_FAIL:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TOO_BUSY:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN:
			ProtoWriter.WriteInt32(6, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, accessResultType);
			break;
		}
		// A null list writes nothing for field 2, and neither does an empty one, since the loop
		// body never runs. Each element becomes its own field-2 entry rather than one packed
		// block.
		List<global::elletra.ChattingChannelInfo> chattingChannelInfo = instance.ChattingChannelInfo;
		if (chattingChannelInfo != null)
		{
			using (List<global::elletra.ChattingChannelInfo>.Enumerator enumerator = chattingChannelInfo.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::elletra.ChattingChannelInfo instance2 = enumerator.Current;
					// StartSubItem and EndSubItem wrap the nested Write so the writer can prefix
					// the element's bytes with their length. The token returned by the first call
					// must be passed to the second.
					ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(instance2, writer);
					// Overload resolution on the element's static type selects the
					// ChattingChannelInfo writer above, which emits index, count and that
					// element's extension data.
					global::FunMessageSerializer.Write(instance2, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// channelIndex and serverIndex are emitted after the list even when zero, keeping the
		// field-number order 1 to 4.
		uint channelIndex = instance.channelIndex;
		ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteUInt32(channelIndex, writer);
		uint serverIndex = instance.serverIndex;
		ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteUInt32(serverIndex, writer);
		ProtoBuf.IExtensible instance3 = instance;
		ProtoWriter.AppendExtensionData(instance3, writer);
	}
	private static global::elletra.ChatXXRes Read(global::elletra.ChatXXRes instance, ProtoBuf.ProtoReader reader)
	{
		// This is only a definite-assignment placeholder; an unlisted result code throws before
		// ACCESS_RESULT_TYPE is assigned.
		global::elletra.ACCESS_RESULT_TYPE item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::elletra.ChatXXRes();
					ProtoReader.NoteObject(instance, reader);
				}
				// The decoding table is the inverse of the Write switch above, codes 0 to 6.
				int value = reader.ReadInt32();
				switch (value)
				{
				default:
					reader.ThrowEnumException(typeof(global::elletra.ACCESS_RESULT_TYPE), value);
					break;
				case 0:
					item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS;
					break;
				case 1:
					item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_FAIL;
					break;
				case 2:
					item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TOO_BUSY;
					break;
				case 3:
					item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL;
					break;
				case 4:
					item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS;
					break;
				case 5:
					item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL;
					break;
				case 6:
					item = global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN;
					break;
				}
				instance.ACCESS_RESULT_TYPE = item;
				continue;
			case 2:
				if (instance == null)
				{
					instance = new global::elletra.ChatXXRes();
					ProtoReader.NoteObject(instance, reader);
				}
				List<global::elletra.ChattingChannelInfo> chattingChannelInfo = instance.ChattingChannelInfo;
				if (chattingChannelInfo == null)
				{
					chattingChannelInfo = new List<global::elletra.ChattingChannelInfo>();
				}
				// num is reset to reader.FieldNumber, the field just read (2), so the do-while can
				// take consecutive field-2 entries in one pass. TryReadFieldHeader advances past
				// the next tag only when it carries that same number; otherwise it leaves the tag
				// for the outer loop.
				num = reader.FieldNumber;
				do
				{
					// StartSubItem reads the length prefix and limits the reader to that element's
					// bytes, so the nested Read's header loop ends with 0 at the element's end.
					// EndSubItem restores the outer limit and must receive the same token.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null makes the nested Read create a new ChattingChannelInfo for
					// every entry, including a zero-length one, which comes back with default
					// fields.
					global::elletra.ChattingChannelInfo channelInfo = global::FunMessageSerializer.Read((global::elletra.ChattingChannelInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					chattingChannelInfo.Add(channelInfo);
				}
				while (reader.TryReadFieldHeader(num));
				continue;
			case 3:
				if (instance == null)
				{
					instance = new global::elletra.ChatXXRes();
					ProtoReader.NoteObject(instance, reader);
				}
				// Fields 3 and 4 are plain unsigned varints. A repeated occurrence overwrites the
				// earlier value.
				instance.channelIndex = reader.ReadUInt32();
				continue;
			case 4:
				if (instance == null)
				{
					instance = new global::elletra.ChatXXRes();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.serverIndex = reader.ReadUInt32();
				continue;
			}
			if (instance == null)
			{
				instance = new global::elletra.ChatXXRes();
				ProtoReader.NoteObject(instance, reader);
			}
			ProtoBuf.IExtensible extensionObject = instance;
			reader.AppendExtensionData(extensionObject);
		}
		if (instance == null)
		{
			instance = new global::elletra.ChatXXRes();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}
	
	/* EachModeAccessReq */
	private static void Write(global::elletra.EachModeAccessReq instance, ProtoBuf.ProtoWriter writer)
	{
		// The runtime type must match exactly; a subclass instance throws.
		if (instance.GetType() != typeof(global::elletra.EachModeAccessReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.EachModeAccessReq), instance.GetType());
		}
		global::elletra.ACCESS_TYPE accessType = instance.ACCESS_TYPE;
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		// ACCESS_TYPE's five members are written as codes 0 to 4; this message has no other known
		// field.
		switch (accessType)
		{
		case global::elletra.ACCESS_TYPE.FRIENDLY_MATCH:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case global::elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case global::elletra.ACCESS_TYPE.GUILD_MATCH:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case global::elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case global::elletra.ACCESS_TYPE.ONLY_FOR_CHAT:
			ProtoWriter.WriteInt32(4, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, accessType);
			break;
		}
		// Unknown fields kept by an earlier Read follow the single known field.
		ProtoBuf.IExtensible instance2 = instance;
		ProtoWriter.AppendExtensionData(instance2, writer);
	}
	private static global::elletra.EachModeAccessReq Read(global::elletra.EachModeAccessReq instance, ProtoBuf.ProtoReader reader)
	{
		// This is a placeholder for definite assignment only; every path that stores ACCESS_TYPE
		// has first overwritten it or thrown.
		global::elletra.ACCESS_TYPE item = global::elletra.ACCESS_TYPE.FRIENDLY_MATCH;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::elletra.EachModeAccessReq();
					ProtoReader.NoteObject(instance, reader);
				}
				// Codes 0 to 4 match the Write table above; anything else, negative numbers
				// included, throws.
				int value = reader.ReadInt32();
				switch (value)
				{
				default:
					reader.ThrowEnumException(typeof(global::elletra.ACCESS_TYPE), value);
					break;
				case 0:
					item = global::elletra.ACCESS_TYPE.FRIENDLY_MATCH;
					break;
				case 1:
					item = global::elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH;
					break;
				case 2:
					item = global::elletra.ACCESS_TYPE.GUILD_MATCH;
					break;
				case 3:
					item = global::elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH;
					break;
				case 4:
					item = global::elletra.ACCESS_TYPE.ONLY_FOR_CHAT;
					break;
				}
				instance.ACCESS_TYPE = item;
				continue;
			}
			if (instance == null)
			{
				instance = new global::elletra.EachModeAccessReq();
				ProtoReader.NoteObject(instance, reader);
			}
			ProtoBuf.IExtensible extensionObject = instance;
			reader.AppendExtensionData(extensionObject);
		}
		if (instance == null)
		{
			instance = new global::elletra.EachModeAccessReq();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/* EachModeAccessRes */
	private static void Write(global::elletra.EachModeAccessRes instance, ProtoBuf.ProtoWriter writer)
	{
		// The runtime type must match exactly; a subclass instance throws.
		if (instance.GetType() != typeof(global::elletra.EachModeAccessRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.EachModeAccessRes), instance.GetType());
		}
		global::elletra.ACCESS_RESULT_TYPE accessResultType = instance.ACCESS_RESULT_TYPE;
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		// This uses the same ACCESS_RESULT_TYPE table as ChatXXRes, codes 0 to 6.
		switch (accessResultType)
		{
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_FAIL:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TOO_BUSY:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case global::elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN:
			ProtoWriter.WriteInt32(6, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, accessResultType);
			break;
		}
		// The layout mirrors ChatXXRes: field 2 carries one length-delimited entry per
		// ChannelUsers element, and a null or empty list produces no field-2 bytes.
		List<global::elletra.ChannelUsers> channelUsers = instance.ChannelUsers;
		if (channelUsers != null)
		{
			using (List<global::elletra.ChannelUsers>.Enumerator enumerator = channelUsers.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::elletra.ChannelUsers instance2 = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(instance2, writer);
					// The Write overload for ChannelUsers is chosen from the argument's static
					// type, inside the sub-item opened just above.
					global::FunMessageSerializer.Write(instance2, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// Fields 3 and 4 are always written, so every message written here contains fields 1, 3
		// and 4 even when they hold zero.
		uint channelIndex = instance.channelIndex;
		ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteUInt32(channelIndex, writer);
		uint serverIndex = instance.serverIndex;
		ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteUInt32(serverIndex, writer);
		// Stored extension data is replayed last, after all known fields.
		ProtoBuf.IExtensible instance3 = instance;
		ProtoWriter.AppendExtensionData(instance3, writer);
	}
}
