/*
 * Converts chat, channel and match-start messages of the elletra namespace to and from the
 * protobuf wire format through protobuf-net's ProtoWriter and ProtoReader. Each message type has a
 * Write overload and a Read overload. Write emits the known fields in ascending field-number
 * order, then the extension data. Read loops over field headers, creates the message on the first
 * field it sees, and stores fields it does not know as extension data, so those fields survive a
 * read followed by a write. Enums are mapped by explicit switches between their members and wire
 * integers counting up from 0, and any value outside a mapping throws. BeginInfo nests
 * PvPUserInfos entries through the sub-item calls and the PvPUserInfos overloads of Write and
 * Read.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoBuf.Meta;
using st = global::System;
using stc = global::System.Collections;
using stcg = global::System.Collections.Generic;
using scg = global::System.Collections.Generic;
using elletra;

public sealed partial class FunMessageSerializer : ProtoBuf.Meta.TypeModel {

	/// <summary>
	/// Serializes a BeginInfo. Fields 1 and 4 are written on every call, even when they hold
	/// default values. The string fields 2, 3 and 5 are left out when they are null. Field 6 is
	/// repeated once per list element, and the extension data goes last.
	/// </summary>
	static void Write(global::elletra.BeginInfo message, ProtoBuf.ProtoWriter writer) {
		{
			// The type must match exactly; a subclass would otherwise be written with only
			// BeginInfo's layout, so ThrowUnexpectedSubtype is called instead.
			if (((object) (message.GetType())) != typeof(global::elletra.BeginInfo))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.BeginInfo), message.GetType());
			}
		}
		global::elletra.ACCESS_TYPE accessType = message.ACCESS_TYPE;
		// The header is written before the value is chosen, so on an unmapped enum value
		// ThrowEnumException is raised after the header has already gone into the writer.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		// Maps each ACCESS_TYPE member to its wire integer; for example GUILD_MATCH is written as
		// 2 and ONLY_FOR_CHAT as 4, matching the Read switch below.
		switch (accessType)
		{
			case global::elletra.ACCESS_TYPE.FRIENDLY_MATCH:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.ACCESS_TYPE.GUILD_MATCH:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			case global::elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH:
			{
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			}
			case global::elletra.ACCESS_TYPE.ONLY_FOR_CHAT:
			{
				ProtoBuf.ProtoWriter.WriteInt32(4, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, accessType);
				break;
			}
		}
		{
			// A null matchID writes no field at all, while an empty string is still written,
			// because only null is tested.
			string text = message.matchID;
			if (text != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
		}
		{
			string text = message.pvpServerIP;
			if (text != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
		}
		// The port has no presence check, so 0 is written as an explicit field 4 with value 0.
		uint port = message.pvpServerPort;
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(port, writer);
		}
		{
			string text = message.token;
			if (text != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
		}
		{
			// A null list and an empty list both produce no field-6 entries, so a reader cannot
			// tell them apart.
			List<global::elletra.PvPUserInfos> userInfos = message.PvPUserInfos;
			if (userInfos != null)
			{
				{
					List<global::elletra.PvPUserInfos> list = userInfos;
					foreach (global::elletra.PvPUserInfos userInfo in list)
					{
						// Each element is a separate length-delimited field 6. StartSubItem must
						// come before the nested Write and EndSubItem after it, so the writer can
						// frame the element's bytes.
						ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
						ProtoBuf.SubItemToken subItem = ProtoBuf.ProtoWriter.StartSubItem(((object) (userInfo)), writer);
						Write(userInfo, writer);
						ProtoBuf.ProtoWriter.EndSubItem(subItem, writer);
					}
				}
			}
		}
		// Re-emits the unknown fields that the Read default branch stored, after all the known
		// fields.
		ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Deserializes a BeginInfo into message, or into a new instance when message is null, and
	/// returns it. The loop ends when ReadFieldHeader returns 0 at the end of the current message.
	/// Fields may arrive in any order, and a scalar field seen twice keeps its last value.
	/// </summary>
	static global::elletra.BeginInfo Read(global::elletra.BeginInfo message, ProtoBuf.ProtoReader reader) {
		int field;
		while (((field = (reader.ReadFieldHeader())) > 0)) {
			switch (field)
			{
				case 1:
				{
					// The instance is created lazily when the first field arrives; the same
					// pattern is repeated in every case and after the loop. NoteObject registers
					// each new instance with the reader.
					if (((object) (message)) == null)
					{
						message = new global::elletra.BeginInfo();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					global::elletra.ACCESS_TYPE accessType = default(global::elletra.ACCESS_TYPE);
					// Wire value 0 becomes FRIENDLY_MATCH and 4 becomes ONLY_FOR_CHAT. Any other
					// value, such as 5, goes to ThrowEnumException.
					int wireValue = reader.ReadInt32();
					switch (wireValue)
					{
						case 0:
						{
							accessType = global::elletra.ACCESS_TYPE.FRIENDLY_MATCH;
							break;
						}
						case 1:
						{
							accessType = global::elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH;
							break;
						}
						case 2:
						{
							accessType = global::elletra.ACCESS_TYPE.GUILD_MATCH;
							break;
						}
						case 3:
						{
							accessType = global::elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH;
							break;
						}
						case 4:
						{
							accessType = global::elletra.ACCESS_TYPE.ONLY_FOR_CHAT;
							break;
						}
						default:
						{
							reader.ThrowEnumException(typeof(global::elletra.ACCESS_TYPE), wireValue);
							break;
						}
					}
					message.ACCESS_TYPE = accessType;
					{
						continue;
					}
				}
				case 2:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.BeginInfo();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					// The string is assigned only when it is non-null; otherwise matchID keeps
					// whatever value the message already had.
					string text = reader.ReadString();
					if (text != null)
					{
						message.matchID = text;
					}
					{
						continue;
					}
				}
				case 3:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.BeginInfo();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					string text = reader.ReadString();
					if (text != null)
					{
						message.pvpServerIP = text;
					}
					{
						continue;
					}
				}
				case 4:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.BeginInfo();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					// The varint is read as an unsigned 32-bit value and replaces any earlier
					// port.
					uint port = reader.ReadUInt32();
					message.pvpServerPort = port;
					{
						continue;
					}
				}
				case 5:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.BeginInfo();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					string text = reader.ReadString();
					if (text != null)
					{
						message.token = text;
					}
					{
						continue;
					}
				}
				case 6:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.BeginInfo();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					// When message already has a list, the decoded elements are appended to it, so
					// reading into an existing message adds entries rather than replacing them.
					List<global::elletra.PvPUserInfos> userInfos = message.PvPUserInfos;
					if (userInfos == null)
					{
						userInfos = new List<global::elletra.PvPUserInfos>();
					}
					// The outer loop has already consumed the first field-6 header, so the
					// do-while decodes one element before it checks for more. TryReadFieldHeader
					// consumes the next header only when it is also field 6. For example, the
					// fields 6, 6, 2 give two elements, and the outer loop then sees field 2.
					int fieldNumber = reader.FieldNumber;
					do {
						List<global::elletra.PvPUserInfos> list = userInfos;
						ProtoBuf.SubItemToken subItem = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing null makes the nested Read create a fresh PvPUserInfos for each
						// element. The sub-item calls limit that Read to the element's own bytes.
						global::elletra.PvPUserInfos item = Read((global::elletra.PvPUserInfos) null, reader);
						ProtoBuf.ProtoReader.EndSubItem(subItem, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					{
						continue;
					}
				}
				// Any field number not handled above is stored as extension data instead of
				// causing a failure, and the Write above emits it again.
				default:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.BeginInfo();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					reader.AppendExtensionData(message);
					{
						continue;
					}
				}
			}
		}
		{
			// A stream with no fields still yields a non-null BeginInfo with every member at its
			// default.
			if (((object) (message)) == null)
			{
				message = new global::elletra.BeginInfo();
				ProtoBuf.ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
	}

	/// <summary>
	/// Writes a CHANNEL_USER_INVITE_STATUS as field 1 with a varint: NONE is 0, INVITED 1, JOINED 2
	/// and DENIED 3. Any other value throws after the header has been written.
	/// </summary>
	static void Write(global::elletra.CHANNEL_USER_INVITE_STATUS value, ProtoBuf.ProtoWriter writer) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		switch (value)
		{
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_INVITED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_JOINED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_DENIED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
				break;
			}
		}
	}

	/// <summary>
	/// Reads one int32 with no field header, so the caller must already have consumed the header.
	/// The value argument is not used. For example, wire 2 returns
	/// CHANNEL_USER_INVITE_STATUS_JOINED, while 4 or a negative number throws.
	/// </summary>
	static global::elletra.CHANNEL_USER_INVITE_STATUS Read(global::elletra.CHANNEL_USER_INVITE_STATUS value, ProtoBuf.ProtoReader reader) {
		global::elletra.CHANNEL_USER_INVITE_STATUS status = default(global::elletra.CHANNEL_USER_INVITE_STATUS);
		int wireValue = reader.ReadInt32();
		switch (wireValue)
		{
			case 0:
			{
				status = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE;
				break;
			}
			case 1:
			{
				status = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_INVITED;
				break;
			}
			case 2:
			{
				status = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_JOINED;
				break;
			}
			case 3:
			{
				status = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_DENIED;
				break;
			}
			default:
			{
				reader.ThrowEnumException(typeof(global::elletra.CHANNEL_USER_INVITE_STATUS), wireValue);
				break;
			}
		}
		return status;
	}

	/// <summary>
	/// Writes a CHANNEL_USER_STATUS as field 1 with a varint: NONE is 0, JOINED 1 and OUT 2. Any
	/// other member value throws.
	/// </summary>
	static void Write(global::elletra.CHANNEL_USER_STATUS value, ProtoBuf.ProtoWriter writer) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		switch (value)
		{
			case global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_NONE:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_JOINED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_OUT:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
				break;
			}
		}
	}

	/// <summary>
	/// Reads one int32 with no header and maps 0, 1 and 2 to NONE, JOINED and OUT. Wire 3 or higher
	/// throws. The value argument is not used.
	/// </summary>
	static global::elletra.CHANNEL_USER_STATUS Read(global::elletra.CHANNEL_USER_STATUS value, ProtoBuf.ProtoReader reader) {
		global::elletra.CHANNEL_USER_STATUS status = default(global::elletra.CHANNEL_USER_STATUS);
		int wireValue = reader.ReadInt32();
		switch (wireValue)
		{
			case 0:
			{
				status = global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_NONE;
				break;
			}
			case 1:
			{
				status = global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_JOINED;
				break;
			}
			case 2:
			{
				status = global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_OUT;
				break;
			}
			default:
			{
				reader.ThrowEnumException(typeof(global::elletra.CHANNEL_USER_STATUS), wireValue);
				break;
			}
		}
		return status;
	}

	/// <summary>
	/// Serializes ChannelInfos. ChannelIndex goes to field 1 and currentMember to field 2, and both
	/// are always written, even when they are zero, followed by the extension data.
	/// </summary>
	static void Write(global::elletra.ChannelInfos message, ProtoBuf.ProtoWriter writer) {
		{
			if (((object) (message.GetType())) != typeof(global::elletra.ChannelInfos))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChannelInfos), message.GetType());
			}
		}
		uint channelIndex = message.ChannelIndex;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(channelIndex, writer);
		uint currentMember = message.currentMember;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(currentMember, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Fills ChannelInfos from fields 1 and 2; a repeated field keeps its last value. Unknown
	/// fields go to extension data, and an empty stream returns a new default instance.
	/// </summary>
	static global::elletra.ChannelInfos Read(global::elletra.ChannelInfos message, ProtoBuf.ProtoReader reader) {
		int field;
		while (((field = (reader.ReadFieldHeader())) > 0)) {
			switch (field)
			{
				case 1:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelInfos();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint number = reader.ReadUInt32();
					message.ChannelIndex = number;
					{
						continue;
					}
				}
				case 2:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelInfos();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint number = reader.ReadUInt32();
					message.currentMember = number;
					{
						continue;
					}
				}
				default:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelInfos();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					reader.AppendExtensionData(message);
					{
						continue;
					}
				}
			}
		}
		{
			if (((object) (message)) == null)
			{
				message = new global::elletra.ChannelInfos();
				ProtoBuf.ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
	}

	/// <summary>
	/// Serializes ChannelUsers as fields 1 to 8 in order. Only name (field 2) is skipped, and only
	/// when it is null; every numeric and enum field is written even at zero. The two enum fields
	/// use inline copies of the standalone CHANNEL_USER_STATUS and CHANNEL_USER_INVITE_STATUS
	/// mappings.
	/// </summary>
	static void Write(global::elletra.ChannelUsers message, ProtoBuf.ProtoWriter writer) {
		{
			if (((object) (message.GetType())) != typeof(global::elletra.ChannelUsers))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChannelUsers), message.GetType());
			}
		}
		uint pid = message.pid;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(pid, writer);
		{
			string name = message.name;
			if (name != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(name, writer);
			}
		}
		uint level = message.level;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
		uint jobCode = message.jobCode;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(jobCode, writer);
		uint guildID = message.guildID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(guildID, writer);
		uint guildMarkVersion = message.guildMarkVersion;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(guildMarkVersion, writer);
		// Field 7 uses the same 0 to 2 mapping as the standalone CHANNEL_USER_STATUS writer, so a
		// change to one mapping has to be made in both places.
		global::elletra.CHANNEL_USER_STATUS userStatus = message.CHANNEL_USER_STATUS;
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
		switch (userStatus)
		{
			case global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_NONE:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_JOINED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_OUT:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, userStatus);
				break;
			}
		}
		// Field 8 uses the same 0 to 3 mapping as the standalone CHANNEL_USER_INVITE_STATUS
		// writer; for example DENIED is written as 3.
		global::elletra.CHANNEL_USER_INVITE_STATUS inviteStatus = message.CHANNEL_USER_INVITE_STATUS;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
		switch (inviteStatus)
		{
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_INVITED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_JOINED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			case global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_DENIED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, inviteStatus);
				break;
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Decodes ChannelUsers field by field into message, or into a new instance when message is
	/// null. The numeric fields 1 and 3 to 6 are read as unsigned varints and overwrite earlier
	/// values.
	/// </summary>
	static global::elletra.ChannelUsers Read(global::elletra.ChannelUsers message, ProtoBuf.ProtoReader reader) {
		int field;
		while (((field = (reader.ReadFieldHeader())) > 0)) {
			switch (field)
			{
				case 1:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint number = reader.ReadUInt32();
					message.pid = number;
					{
						continue;
					}
				}
				case 2:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					// A null string leaves name unchanged; a non-null string, including an empty
					// one, replaces it.
					string text = reader.ReadString();
					if (text != null)
					{
						message.name = text;
					}
					{
						continue;
					}
				}
				case 3:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint number = reader.ReadUInt32();
					message.level = number;
					{
						continue;
					}
				}
				case 4:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint number = reader.ReadUInt32();
					message.jobCode = number;
					{
						continue;
					}
				}
				case 5:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint number = reader.ReadUInt32();
					message.guildID = number;
					{
						continue;
					}
				}
				case 6:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint number = reader.ReadUInt32();
					message.guildMarkVersion = number;
					{
						continue;
					}
				}
				case 7:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					global::elletra.CHANNEL_USER_STATUS userStatus = default(global::elletra.CHANNEL_USER_STATUS);
					// Wire 0, 1 and 2 become NONE, JOINED and OUT, matching the standalone
					// CHANNEL_USER_STATUS reader. Any other value reaches ThrowEnumException.
					int wireValue = reader.ReadInt32();
					switch (wireValue)
					{
						case 0:
						{
							userStatus = global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_NONE;
							break;
						}
						case 1:
						{
							userStatus = global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_JOINED;
							break;
						}
						case 2:
						{
							userStatus = global::elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_OUT;
							break;
						}
						default:
						{
							reader.ThrowEnumException(typeof(global::elletra.CHANNEL_USER_STATUS), wireValue);
							break;
						}
					}
					message.CHANNEL_USER_STATUS = userStatus;
					{
						continue;
					}
				}
				case 8:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					global::elletra.CHANNEL_USER_INVITE_STATUS inviteStatus = default(global::elletra.CHANNEL_USER_INVITE_STATUS);
					// Wire 0 to 3 become NONE, INVITED, JOINED and DENIED; for example 1 gives
					// INVITED. This switch has to stay in step with the standalone invite-status
					// reader and with the writer's field-8 switch.
					int wireValue = reader.ReadInt32();
					switch (wireValue)
					{
						case 0:
						{
							inviteStatus = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE;
							break;
						}
						case 1:
						{
							inviteStatus = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_INVITED;
							break;
						}
						case 2:
						{
							inviteStatus = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_JOINED;
							break;
						}
						case 3:
						{
							inviteStatus = global::elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_DENIED;
							break;
						}
						default:
						{
							reader.ThrowEnumException(typeof(global::elletra.CHANNEL_USER_INVITE_STATUS), wireValue);
							break;
						}
					}
					message.CHANNEL_USER_INVITE_STATUS = inviteStatus;
					{
						continue;
					}
				}
				// Fields numbered above 8, or any other field not handled above, are kept as
				// extension data so Write can emit them again.
				default:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChannelUsers();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					reader.AppendExtensionData(message);
					{
						continue;
					}
				}
			}
		}
		{
			// With no fields in the stream, the method still returns a ChannelUsers whose members
			// are at their defaults.
			if (((object) (message)) == null)
			{
				message = new global::elletra.ChannelUsers();
				ProtoBuf.ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
	}

	/// <summary>
	/// Writes a CHAT_RESULT_TYPE as field 1 with a varint: SUCCESS is 0, BUSY 1, FAIL 2 and
	/// WORMHOLE_ALREADY_EXISTED 3. Any other value throws.
	/// </summary>
	static void Write(global::elletra.CHAT_RESULT_TYPE value, ProtoBuf.ProtoWriter writer) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		switch (value)
		{
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_SUCCESS:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_BUSY:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_FAIL:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_WORMHOLE_ALREADY_EXISTED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
				break;
			}
		}
	}

	/// <summary>
	/// Reads one int32 with no header and maps 0 to 3 back to the four result members. Wire 4 or
	/// higher, or a negative value, throws. The value argument is not used.
	/// </summary>
	static global::elletra.CHAT_RESULT_TYPE Read(global::elletra.CHAT_RESULT_TYPE value, ProtoBuf.ProtoReader reader) {
		global::elletra.CHAT_RESULT_TYPE result = default(global::elletra.CHAT_RESULT_TYPE);
		int wireValue = reader.ReadInt32();
		switch (wireValue)
		{
			case 0:
			{
				result = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_SUCCESS;
				break;
			}
			case 1:
			{
				result = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_BUSY;
				break;
			}
			case 2:
			{
				result = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_FAIL;
				break;
			}
			case 3:
			{
				result = global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_WORMHOLE_ALREADY_EXISTED;
				break;
			}
			default:
			{
				reader.ThrowEnumException(typeof(global::elletra.CHAT_RESULT_TYPE), wireValue);
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Writes a CHAT_TYPE as field 1 over eight wire values, 0 to 7, in member order. For example
	/// GUILD_ROOM is written as 5 and SYSTEM_MSG as 7.
	/// </summary>
	static void Write(global::elletra.CHAT_TYPE value, ProtoBuf.ProtoWriter writer) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		switch (value)
		{
			case global::elletra.CHAT_TYPE.FRIEND_CHANNEL:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.CHAT_TYPE.FRIEND_ROOM:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.CHAT_TYPE.INDIVIDUAL_CHANNEL:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			case global::elletra.CHAT_TYPE.INDIVIDUAL_ROOM:
			{
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			}
			case global::elletra.CHAT_TYPE.GUILD_CHANNEL:
			{
				ProtoBuf.ProtoWriter.WriteInt32(4, writer);
				break;
			}
			case global::elletra.CHAT_TYPE.GUILD_ROOM:
			{
				ProtoBuf.ProtoWriter.WriteInt32(5, writer);
				break;
			}
			case global::elletra.CHAT_TYPE.ENTIRE_CHAT:
			{
				ProtoBuf.ProtoWriter.WriteInt32(6, writer);
				break;
			}
			case global::elletra.CHAT_TYPE.SYSTEM_MSG:
			{
				ProtoBuf.ProtoWriter.WriteInt32(7, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
				break;
			}
		}
	}

	/// <summary>
	/// Reads one int32 with no header and maps 0 to 7 back to the CHAT_TYPE members; for example
	/// wire 4 gives GUILD_CHANNEL. Wire 8 or higher throws.
	/// </summary>
	static global::elletra.CHAT_TYPE Read(global::elletra.CHAT_TYPE value, ProtoBuf.ProtoReader reader) {
		global::elletra.CHAT_TYPE chatType = default(global::elletra.CHAT_TYPE);
		int wireValue = reader.ReadInt32();
		switch (wireValue)
		{
			case 0:
			{
				chatType = global::elletra.CHAT_TYPE.FRIEND_CHANNEL;
				break;
			}
			case 1:
			{
				chatType = global::elletra.CHAT_TYPE.FRIEND_ROOM;
				break;
			}
			case 2:
			{
				chatType = global::elletra.CHAT_TYPE.INDIVIDUAL_CHANNEL;
				break;
			}
			case 3:
			{
				chatType = global::elletra.CHAT_TYPE.INDIVIDUAL_ROOM;
				break;
			}
			case 4:
			{
				chatType = global::elletra.CHAT_TYPE.GUILD_CHANNEL;
				break;
			}
			case 5:
			{
				chatType = global::elletra.CHAT_TYPE.GUILD_ROOM;
				break;
			}
			case 6:
			{
				chatType = global::elletra.CHAT_TYPE.ENTIRE_CHAT;
				break;
			}
			case 7:
			{
				chatType = global::elletra.CHAT_TYPE.SYSTEM_MSG;
				break;
			}
			default:
			{
				reader.ThrowEnumException(typeof(global::elletra.CHAT_TYPE), wireValue);
				break;
			}
		}
		return chatType;
	}

	/// <summary>
	/// Serializes ChatChannelChangeReq as a single unsigned field 1, which is written even when it
	/// is 0, followed by the extension data.
	/// </summary>
	static void Write(global::elletra.ChatChannelChangeReq message, ProtoBuf.ProtoWriter writer) {
		{
			if (((object) (message.GetType())) != typeof(global::elletra.ChatChannelChangeReq))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChatChannelChangeReq), message.GetType());
			}
		}
		uint index = message.index;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(index, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

	/// <summary>
	/// Reads field 1 into index; a repeated field 1 keeps its last value. Other field numbers are
	/// stored as extension data, and an empty stream returns a default instance.
	/// </summary>
	static global::elletra.ChatChannelChangeReq Read(global::elletra.ChatChannelChangeReq message, ProtoBuf.ProtoReader reader) {
		int field;
		while (((field = (reader.ReadFieldHeader())) > 0)) {
			switch (field)
			{
				case 1:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChatChannelChangeReq();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					uint index = reader.ReadUInt32();
					message.index = index;
					{
						continue;
					}
				}
				default:
				{
					if (((object) (message)) == null)
					{
						message = new global::elletra.ChatChannelChangeReq();
						ProtoBuf.ProtoReader.NoteObject(message, reader);
					}
					reader.AppendExtensionData(message);
					{
						continue;
					}
				}
			}
		}
		{
			if (((object) (message)) == null)
			{
				message = new global::elletra.ChatChannelChangeReq();
				ProtoBuf.ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
	}

	/// <summary>
	/// Serializes ChatChannelChangeRes as one enum field 1, using an inline copy of the
	/// CHAT_RESULT_TYPE mapping, followed by the extension data.
	/// </summary>
	static void Write(global::elletra.ChatChannelChangeRes message, ProtoBuf.ProtoWriter writer) {
		{
			if (((object) (message.GetType())) != typeof(global::elletra.ChatChannelChangeRes))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.ChatChannelChangeRes), message.GetType());
			}
		}
		// For example, CHAT_RESULT_TYPE_BUSY is written as 1 and WORMHOLE_ALREADY_EXISTED as 3. An
		// unmapped member throws after the field-1 header has been written.
		global::elletra.CHAT_RESULT_TYPE result = message.CHAT_RESULT_TYPE;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		switch (result)
		{
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_SUCCESS:
			{
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			}
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_BUSY:
			{
				ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			}
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_FAIL:
			{
				ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			}
			case global::elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_WORMHOLE_ALREADY_EXISTED:
			{
				ProtoBuf.ProtoWriter.WriteInt32(3, writer);
				break;
			}
			default:
			{
				ProtoBuf.ProtoWriter.ThrowEnumException(writer, result);
				break;
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
	}

}
