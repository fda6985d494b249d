/*
 * Converts a group of message classes and two enums to and from the protocol buffer wire format,
 * using a hand-written Write and Read pair for each type on top of the ProtoBuf TypeModel. Each
 * Write checks that the object is exactly the expected type, emits its fields in ascending
 * field-number order, then appends any extension data kept from an earlier read. Each Read loops
 * over field headers until the reader reports the end and fills in or creates the target object.
 * Unknown fields go into extension data so they survive a round trip. The enum mappings go by
 * member name, so each member's wire number is fixed here and does not depend on its numeric value
 * in C#.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class FunMessageSerializer : TypeModel
{
	/// <summary>
	/// Static lookup from a CLR Type to an int. Because it is readonly, the dictionary reference
	/// cannot be replaced, but its entries can still change.
	/// </summary>
	private static readonly Dictionary<Type, int> knownTypes;

	/// <summary>
	/// Writes fields 1 to 3 as length-delimited strings. A field is written only when its Specified
	/// flag is set and its value is not null, so a flagged null string is left out. For example,
	/// date_start "x" becomes header byte 0x0A, which is (1 &lt;&lt; 3) | 2, then length 1, then
	/// the single character.
	/// </summary>
	private static void Write(funapi.management.maintenance_message.MaintenanceMessage message, ProtoWriter writer)
	{
		// Only the exact type is accepted. A subclass is rejected because this method would not
		// write the subclass's extra members.
		if (message.GetType() != typeof(funapi.management.maintenance_message.MaintenanceMessage))
		{
			ThrowUnexpectedSubtype(typeof(funapi.management.maintenance_message.MaintenanceMessage), message.GetType());
		}
		// Both conditions must hold before a field is written. If you clear only the flag, or only
		// null the value, the field is dropped from the output.
		if (message.date_startSpecified)
		{
			string date_start = message.date_start;
			if (date_start != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(date_start, writer);
			}
		}
		if (message.date_endSpecified)
		{
			string date_end = message.date_end;
			if (date_end != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(date_end, writer);
			}
		}
		if (message.messagesSpecified)
		{
			string messages = message.messages;
			if (messages != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(messages, writer);
			}
		}
		// Written last, so unknown fields captured during Read follow the known ones and are not
		// lost when the message is re-serialized.
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Merges the wire data into message, or into a new instance when message is null. A field
	/// missing from the input keeps its earlier value on a passed-in object. If a field occurs more
	/// than once, the last occurrence wins.
	/// </summary>
	private static funapi.management.maintenance_message.MaintenanceMessage Read(funapi.management.maintenance_message.MaintenanceMessage message, ProtoReader reader)
	{
		int fieldNumber;
		// The loop ends when ReadFieldHeader returns zero or less, which is how the reader signals
		// the end of this message's data.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				// The instance is created lazily, on the first field actually read, and registered
				// with NoteObject so the reader knows about the new object before any more data is
				// read into it.
				if (message == null)
				{
					funapi.management.maintenance_message.MaintenanceMessage created = new funapi.management.maintenance_message.MaintenanceMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string date_start = reader.ReadString();
				if (date_start != null)
				{
					message.date_start = date_start;
				}
				// The flag is set even when the null check above skipped the assignment, so a
				// present field always counts as specified after a read.
				message.date_startSpecified = true;
				// continue skips the unknown-field handling below the switch. Only field numbers
				// that match no case reach that code.
				continue;
			}
			case 2:
			{
				if (message == null)
				{
					funapi.management.maintenance_message.MaintenanceMessage created = new funapi.management.maintenance_message.MaintenanceMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string date_end = reader.ReadString();
				if (date_end != null)
				{
					message.date_end = date_end;
				}
				message.date_endSpecified = true;
				continue;
			}
			case 3:
			{
				if (message == null)
				{
					funapi.management.maintenance_message.MaintenanceMessage created = new funapi.management.maintenance_message.MaintenanceMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string messages = reader.ReadString();
				if (messages != null)
				{
					message.messages = messages;
				}
				message.messagesSpecified = true;
				continue;
			}
			}
			// Any field number not handled above lands here. Its raw data is kept in the message's
			// extension data rather than thrown away, so Write can emit it again.
			if (message == null)
			{
				funapi.management.maintenance_message.MaintenanceMessage created = new funapi.management.maintenance_message.MaintenanceMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		// Empty input, meaning no field headers at all, still produces a fresh instance, so
		// callers never get null back.
		if (message == null)
		{
			funapi.management.maintenance_message.MaintenanceMessage created = new funapi.management.maintenance_message.MaintenanceMessage();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes sid and msgtype as strings in fields 1 and 2, and seq and ack as unsigned varints in
	/// fields 3 and 4. Each field is gated by its Specified flag, and the strings are also gated by
	/// a null check.
	/// </summary>
	private static void Write(funapi.network.fun_message.FunMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(funapi.network.fun_message.FunMessage))
		{
			ThrowUnexpectedSubtype(typeof(funapi.network.fun_message.FunMessage), message.GetType());
		}
		if (message.sidSpecified)
		{
			string sid = message.sid;
			if (sid != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(sid, writer);
			}
		}
		if (message.msgtypeSpecified)
		{
			string msgtype = message.msgtype;
			if (msgtype != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(msgtype, writer);
			}
		}
		// uint values are varint encoded, so their size grows with the value. For example, seq 300
		// becomes header 0x18 followed by 0xAC 0x02.
		if (message.seqSpecified)
		{
			uint seq = message.seq;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(seq, writer);
		}
		if (message.ackSpecified)
		{
			uint ack = message.ack;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(ack, writer);
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Same merge loop as the other readers. Strings go to fields 1 and 2 and unsigned ints to
	/// fields 3 and 4, and each present field sets its Specified flag.
	/// </summary>
	private static funapi.network.fun_message.FunMessage Read(funapi.network.fun_message.FunMessage message, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (message == null)
				{
					funapi.network.fun_message.FunMessage created = new funapi.network.fun_message.FunMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string sid = reader.ReadString();
				if (sid != null)
				{
					message.sid = sid;
				}
				message.sidSpecified = true;
				continue;
			}
			case 2:
			{
				if (message == null)
				{
					funapi.network.fun_message.FunMessage created = new funapi.network.fun_message.FunMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string msgtype = reader.ReadString();
				if (msgtype != null)
				{
					message.msgtype = msgtype;
				}
				message.msgtypeSpecified = true;
				continue;
			}
			case 3:
			{
				if (message == null)
				{
					funapi.network.fun_message.FunMessage created = new funapi.network.fun_message.FunMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// A repeated seq field simply overwrites the earlier value. Unlike the string
				// cases, there is no null check, because ReadUInt32 returns a value type.
				uint seq = reader.ReadUInt32();
				message.seq = seq;
				message.seqSpecified = true;
				continue;
			}
			case 4:
			{
				if (message == null)
				{
					funapi.network.fun_message.FunMessage created = new funapi.network.fun_message.FunMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				uint ack = reader.ReadUInt32();
				message.ack = ack;
				message.ackSpecified = true;
				continue;
			}
			}
			if (message == null)
			{
				funapi.network.fun_message.FunMessage created = new funapi.network.fun_message.FunMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (message == null)
		{
			funapi.network.fun_message.FunMessage created = new funapi.network.fun_message.FunMessage();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// The timestamp has no Specified flag, so it is always written. data is written only when it
	/// is flagged and not null.
	/// </summary>
	private static void Write(funapi.network.ping_message.FunPingMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(funapi.network.ping_message.FunPingMessage))
		{
			ThrowUnexpectedSubtype(typeof(funapi.network.ping_message.FunPingMessage), message.GetType());
		}
		// Field 1 is written even when the value is zero. For example, timestamp 0 still costs two
		// bytes: header 0x08, then 0x00.
		long timestamp = message.timestamp;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(timestamp, writer);
		// Bytes go out as a length-delimited field 2. An empty but non-null array still writes a
		// header and a zero length.
		if (message.dataSpecified)
		{
			byte[] data = message.data;
			if (data != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteBytes(data, writer);
			}
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Reads an Int64 timestamp from field 1 and a byte payload from field 2. Any other field goes
	/// to extension data.
	/// </summary>
	private static funapi.network.ping_message.FunPingMessage Read(funapi.network.ping_message.FunPingMessage message, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (message == null)
				{
					funapi.network.ping_message.FunPingMessage created = new funapi.network.ping_message.FunPingMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				long timestamp = reader.ReadInt64();
				message.timestamp = timestamp;
				continue;
			}
			case 2:
			{
				if (message == null)
				{
					funapi.network.ping_message.FunPingMessage created = new funapi.network.ping_message.FunPingMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// The current array is handed to AppendBytes, so when field 2 appears more than
				// once, or when merging into an object that already has data, the newly read bytes
				// are added to what is already there rather than replacing it.
				byte[] array = ProtoReader.AppendBytes(message.data, reader);
				if (array != null)
				{
					message.data = array;
				}
				message.dataSpecified = true;
				continue;
			}
			}
			if (message == null)
			{
				funapi.network.ping_message.FunPingMessage created = new funapi.network.ping_message.FunPingMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (message == null)
		{
			funapi.network.ping_message.FunPingMessage created = new funapi.network.ping_message.FunPingMessage();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes sender and text as string fields 1 and 2. Each is written only when its flag is set
	/// and its value is not null.
	/// </summary>
	private static void Write(funapi.service.multicast_message.FunChatMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(funapi.service.multicast_message.FunChatMessage))
		{
			ThrowUnexpectedSubtype(typeof(funapi.service.multicast_message.FunChatMessage), message.GetType());
		}
		if (message.senderSpecified)
		{
			string sender = message.sender;
			if (sender != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(sender, writer);
			}
		}
		if (message.textSpecified)
		{
			string text = message.text;
			if (text != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(text, writer);
			}
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Reads sender and text, setting each Specified flag when the field is present, even if the
	/// read value is null.
	/// </summary>
	private static funapi.service.multicast_message.FunChatMessage Read(funapi.service.multicast_message.FunChatMessage message, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (message == null)
				{
					funapi.service.multicast_message.FunChatMessage created = new funapi.service.multicast_message.FunChatMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string sender = reader.ReadString();
				if (sender != null)
				{
					message.sender = sender;
				}
				message.senderSpecified = true;
				continue;
			}
			case 2:
			{
				if (message == null)
				{
					funapi.service.multicast_message.FunChatMessage created = new funapi.service.multicast_message.FunChatMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					message.text = text;
				}
				message.textSpecified = true;
				continue;
			}
			}
			if (message == null)
			{
				funapi.service.multicast_message.FunChatMessage created = new funapi.service.multicast_message.FunChatMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (message == null)
		{
			funapi.service.multicast_message.FunChatMessage created = new funapi.service.multicast_message.FunChatMessage();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// channel has no Specified flag, so any non-null channel is always written. The three booleans
	/// are each written only when flagged, so a false value that is flagged still appears on the
	/// wire.
	/// </summary>
	private static void Write(funapi.service.multicast_message.FunMulticastMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(funapi.service.multicast_message.FunMulticastMessage))
		{
			ThrowUnexpectedSubtype(typeof(funapi.service.multicast_message.FunMulticastMessage), message.GetType());
		}
		// Gated only by null, so an empty string channel is still written, as header 0x0A and
		// length 0.
		string channel = message.channel;
		if (channel != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(channel, writer);
		}
		// A flagged false value is written as the single varint byte 0x00 after header 0x10. That
		// lets the receiver tell an explicit false from an absent field.
		if (message.joinSpecified)
		{
			bool join = message.join;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(join, writer);
		}
		if (message.leaveSpecified)
		{
			bool leave = message.leave;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(leave, writer);
		}
		if (message.bounceSpecified)
		{
			bool bounce = message.bounce;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(bounce, writer);
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Reads channel from field 1 and join, leave and bounce as booleans from fields 2 to 4.
	/// </summary>
	private static funapi.service.multicast_message.FunMulticastMessage Read(funapi.service.multicast_message.FunMulticastMessage message, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (message == null)
				{
					funapi.service.multicast_message.FunMulticastMessage created = new funapi.service.multicast_message.FunMulticastMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string channel = reader.ReadString();
				if (channel != null)
				{
					message.channel = channel;
				}
				// No flag is set for channel, to match Write, which uses only the null check.
				continue;
			}
			case 2:
			{
				if (message == null)
				{
					funapi.service.multicast_message.FunMulticastMessage created = new funapi.service.multicast_message.FunMulticastMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				bool join = reader.ReadBoolean();
				message.join = join;
				message.joinSpecified = true;
				continue;
			}
			case 3:
			{
				if (message == null)
				{
					funapi.service.multicast_message.FunMulticastMessage created = new funapi.service.multicast_message.FunMulticastMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				bool leave = reader.ReadBoolean();
				message.leave = leave;
				message.leaveSpecified = true;
				continue;
			}
			case 4:
			{
				if (message == null)
				{
					funapi.service.multicast_message.FunMulticastMessage created = new funapi.service.multicast_message.FunMulticastMessage();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				bool bounce = reader.ReadBoolean();
				message.bounce = bounce;
				message.bounceSpecified = true;
				continue;
			}
			}
			if (message == null)
			{
				funapi.service.multicast_message.FunMulticastMessage created = new funapi.service.multicast_message.FunMulticastMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (message == null)
		{
			funapi.service.multicast_message.FunMulticastMessage created = new funapi.service.multicast_message.FunMulticastMessage();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes the enum as field 1, then its fixed wire number from 0 to 6, chosen by comparing
	/// against each member in turn.
	/// </summary>
	private static void Write(elletra.ACCESS_RESULT_TYPE value, ProtoWriter writer)
	{
		// The header is written before the value is checked, so an undefined value throws after
		// the header bytes have already gone out.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		if (value != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS)
		{
			if (value != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_FAIL)
			{
				if (value != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TOO_BUSY)
				{
					if (value != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL)
					{
						if (value != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS)
						{
							if (value != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL)
							{
								if (value != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN)
								{
									// Reached only for a value that matches none of the seven
									// named members, for example a cast integer outside the set.
									ProtoWriter.ThrowEnumException(writer, value);
								}
								else
								{
									ProtoWriter.WriteInt32(6, writer);
								}
							}
							else
							{
								ProtoWriter.WriteInt32(5, writer);
							}
						}
						else
						{
							ProtoWriter.WriteInt32(4, writer);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(3, writer);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(2, writer);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, writer);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, writer);
		}
	}
	/// <summary>
	/// Reads one int32 and maps 0 to 6 back to members, the reverse of the Write above. For
	/// example, raw 3 gives ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL.
	/// </summary>
	private static elletra.ACCESS_RESULT_TYPE Read(elletra.ACCESS_RESULT_TYPE value, ProtoReader reader)
	{
		// Starts at the enum default. This value is returned only for a raw value that matches a
		// case, because any other raw value goes to ThrowEnumException.
		elletra.ACCESS_RESULT_TYPE result = default;
		int rawValue = reader.ReadInt32();
		if (rawValue != 0)
		{
			if (rawValue != 1)
			{
				if (rawValue != 2)
				{
					if (rawValue != 3)
					{
						if (rawValue != 4)
						{
							if (rawValue != 5)
							{
								if (rawValue != 6)
								{
									// A raw value outside 0 to 6 is rejected here, rather than
									// being cast straight into the enum.
									reader.ThrowEnumException(typeof(elletra.ACCESS_RESULT_TYPE), rawValue);
								}
								else
								{
									result = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN;
								}
							}
							else
							{
								result = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL;
							}
						}
						else
						{
							result = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS;
						}
					}
					else
					{
						result = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL;
					}
				}
				else
				{
					result = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TOO_BUSY;
				}
			}
			else
			{
				result = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_FAIL;
			}
		}
		else
		{
			result = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS;
		}

		return result;
	}

	/// <summary>
	/// Same scheme as the result enum: header field 1, then 0 to 4 for the five members in
	/// declaration order here, with any other value rejected.
	/// </summary>
	private static void Write(elletra.ACCESS_TYPE value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		if (value != elletra.ACCESS_TYPE.FRIENDLY_MATCH)
		{
			if (value != elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH)
			{
				if (value != elletra.ACCESS_TYPE.GUILD_MATCH)
				{
					if (value != elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH)
					{
						if (value != elletra.ACCESS_TYPE.ONLY_FOR_CHAT)
						{
							ProtoWriter.ThrowEnumException(writer, value);
						}
						else
						{
							ProtoWriter.WriteInt32(4, writer);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(3, writer);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(2, writer);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, writer);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, writer);
		}
	}
	/// <summary>
	/// Reverse mapping of 0 to 4. For example, raw 4 decodes to ONLY_FOR_CHAT.
	/// </summary>
	private static elletra.ACCESS_TYPE Read(elletra.ACCESS_TYPE value, ProtoReader reader)
	{
		elletra.ACCESS_TYPE result = default;
		int rawValue = reader.ReadInt32();
		if (rawValue != 0)
		{
			if (rawValue != 1)
			{
				if (rawValue != 2)
				{
					if (rawValue != 3)
					{
						if (rawValue != 4)
						{
							reader.ThrowEnumException(typeof(elletra.ACCESS_TYPE), rawValue);
						}
						else
						{
							result = elletra.ACCESS_TYPE.ONLY_FOR_CHAT;
						}
					}
					else
					{
						result = elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH;
					}
				}
				else
				{
					result = elletra.ACCESS_TYPE.GUILD_MATCH;
				}
			}
			else
			{
				result = elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH;
			}
		}
		else
		{
			result = elletra.ACCESS_TYPE.FRIENDLY_MATCH;
		}

		return result;
	}

	/// <summary>
	/// ACCESS_TYPE is always written in field 1. token and sid go to fields 2 and 3, and only when
	/// not null, since they have no Specified flags.
	/// </summary>
	private static void Write(elletra.AccessReq message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(elletra.AccessReq))
		{
			ThrowUnexpectedSubtype(typeof(elletra.AccessReq), message.GetType());
		}
		// The mapping repeats the enum Write above inline. If you change one wire number, change
		// it in both places and in both readers, or messages will be decoded as the wrong member.
		elletra.ACCESS_TYPE accessType = message.ACCESS_TYPE;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		if (accessType != elletra.ACCESS_TYPE.FRIENDLY_MATCH)
		{
			if (accessType != elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH)
			{
				if (accessType != elletra.ACCESS_TYPE.GUILD_MATCH)
				{
					if (accessType != elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH)
					{
						if (accessType != elletra.ACCESS_TYPE.ONLY_FOR_CHAT)
						{
							ProtoWriter.ThrowEnumException(writer, accessType);
						}
						else
						{
							ProtoWriter.WriteInt32(4, writer);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(3, writer);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(2, writer);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, writer);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		// A null token or sid is left out entirely. A reader merging into an existing object then
		// keeps that object's previous string.
		string token = message.token;
		if (token != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(token, writer);
		}
		string sid = message.sid;
		if (sid != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(sid, writer);
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Reads the access type from field 1 and the token and sid strings from fields 2 and 3. Other
	/// fields go to extension data.
	/// </summary>
	private static elletra.AccessReq Read(elletra.AccessReq message, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (message == null)
				{
					elletra.AccessReq created = new elletra.AccessReq();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// Decoded with the same 0 to 4 table as the ACCESS_TYPE reader. An unknown number
				// throws instead of being stored.
				int rawValue = reader.ReadInt32();
				elletra.ACCESS_TYPE accessType = default;
				if (rawValue != 0)
				{
					if (rawValue != 1)
					{
						if (rawValue != 2)
						{
							if (rawValue != 3)
							{
								if (rawValue != 4)
								{
									reader.ThrowEnumException(typeof(elletra.ACCESS_TYPE), rawValue);
								}
								else
								{
									accessType = elletra.ACCESS_TYPE.ONLY_FOR_CHAT;
								}
							}
							else
							{
								accessType = elletra.ACCESS_TYPE.GUILD_TOURNAMENT_MATCH;
							}
						}
						else
						{
							accessType = elletra.ACCESS_TYPE.GUILD_MATCH;
						}
					}
					else
					{
						accessType = elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH;
					}
				}
				else
				{
					accessType = elletra.ACCESS_TYPE.FRIENDLY_MATCH;
				}
				message.ACCESS_TYPE = accessType;
				continue;
			}
			case 2:
			{
				if (message == null)
				{
					elletra.AccessReq created = new elletra.AccessReq();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string token = reader.ReadString();
				if (token != null)
				{
					message.token = token;
				}
				continue;
			}
			case 3:
			{
				if (message == null)
				{
					elletra.AccessReq created = new elletra.AccessReq();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				string sid = reader.ReadString();
				if (sid != null)
				{
					message.sid = sid;
				}
				continue;
			}
			}
			if (message == null)
			{
				elletra.AccessReq created = new elletra.AccessReq();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (message == null)
		{
			elletra.AccessReq created = new elletra.AccessReq();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes the result enum in field 1, then pid in field 2. Both are written every time, because
	/// neither has a flag or a null check.
	/// </summary>
	private static void Write(elletra.AccessRes message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(elletra.AccessRes))
		{
			ThrowUnexpectedSubtype(typeof(elletra.AccessRes), message.GetType());
		}
		elletra.ACCESS_RESULT_TYPE accessResultType = message.ACCESS_RESULT_TYPE;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		if (accessResultType != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS)
		{
			if (accessResultType != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_FAIL)
			{
				if (accessResultType != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TOO_BUSY)
				{
					if (accessResultType != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL)
					{
						if (accessResultType != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS)
						{
							if (accessResultType != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL)
							{
								if (accessResultType != elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN)
								{
									ProtoWriter.ThrowEnumException(writer, accessResultType);
								}
								else
								{
									ProtoWriter.WriteInt32(6, writer);
								}
							}
							else
							{
								ProtoWriter.WriteInt32(5, writer);
							}
						}
						else
						{
							ProtoWriter.WriteInt32(4, writer);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(3, writer);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(2, writer);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, writer);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		// pid is a varint with no default skipping. For example, pid 300 becomes 0x10 followed by
		// 0xAC 0x02, and pid 0 still writes 0x10 0x00.
		uint pid = message.pid;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(pid, writer);
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Decodes the result enum from field 1 with the 0 to 6 table and pid from field 2. Any other
	/// field goes to extension data.
	/// </summary>
	private static elletra.AccessRes Read(elletra.AccessRes message, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (message == null)
					{
						elletra.AccessRes created = new elletra.AccessRes();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}

					int rawValue = reader.ReadInt32();
					elletra.ACCESS_RESULT_TYPE accessResultType = default;
					if (rawValue != 0)
					{
						if (rawValue != 1)
						{
							if (rawValue != 2)
							{
								if (rawValue != 3)
								{
									if (rawValue != 4)
									{
										if (rawValue != 5)
										{
											if (rawValue != 6)
											{
												reader.ThrowEnumException(typeof(elletra.ACCESS_RESULT_TYPE), rawValue);
											}
											else
											{
												accessResultType = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN;
											}
										}
										else
										{
											accessResultType = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL;
										}
									}
									else
									{
										accessResultType = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS;
									}
								}
								else
								{
									accessResultType = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL;
								}
							}
							else
							{
								accessResultType = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TOO_BUSY;
							}
						}
						else
						{
							accessResultType = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_FAIL;
						}
					}
					else
					{
						accessResultType = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS;
					}
					message.ACCESS_RESULT_TYPE = accessResultType;
					continue;
				}
				case 2:
				{
					if (message == null)
					{
						elletra.AccessRes created = new elletra.AccessRes();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// A later pid field overwrites an earlier one, and there is no flag to set.
					uint pid = reader.ReadUInt32();
					message.pid = pid;
					continue;
				}
			}
			if (message == null)
			{
				elletra.AccessRes created = new elletra.AccessRes();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		// An empty buffer yields a new AccessRes that keeps its constructor defaults for the
		// result enum and pid.
		if (message == null)
		{
			elletra.AccessRes created = new elletra.AccessRes();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
}
