/*
 * Converts a set of movement messages to and from the protobuf wire format, using one static Read
 * and one Write overload per message type. Each Read loops over field headers until the reader
 * reports no more. It switches on the field number, creates the target object only when it first
 * needs it, merges a nested UserTransform through the UserTransform overloads, and keeps unknown
 * fields as extension data. Each Write first rejects any derived type. It then writes the known
 * fields in ascending field-number order, skips a null UserTransform, and appends stored extension
 * data last. The Info types carry time, id and transform, the Req types carry the transform, and
 * the Anicurve pair adds an anicurveID.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;

using global::ProtoBuf;
using global::ProtoBuf.Meta;
using global::torromex;

public sealed partial class FunMessageSerializer : TypeModel {
    /// <summary>
    /// Merges fields into obj, or into a new MoveMoveInfo if obj is null: field 1 is time, field 2
    /// is id and field 3 is the nested transform. Because each case assigns its field, field order
    /// in the stream does not matter, and a field repeated in the stream ends with its last value.
    /// For example, the stream "2, then 1, then 2 again" leaves id set from the second field 2.
    /// </summary>
    private static MoveMoveInfo Read(MoveMoveInfo obj, ProtoReader reader) {
		int fieldNumber;
		// ReadFieldHeader returns 0 or less at the end of the message, or at the end of the
		// enclosing sub-item when this is a nested read, so the loop stops at that boundary.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				// The instance is created and registered with the reader through NoteObject before
				// any value is stored in it. This lets a caller pass null and still get fields
				// applied.
				if ((object)obj == null) { obj = new MoveMoveInfo(); ProtoReader.NoteObject(obj, reader); }
				ulong num = default(ulong);
				num = reader.ReadUInt64();
				obj.time = num;
				break;
			case 2:
				if ((object)obj == null) { obj = new MoveMoveInfo(); ProtoReader.NoteObject(obj, reader); }
				uint num2 = default(uint);
				num2 = reader.ReadUInt32();
				obj.id = num2;
				break;
			case 3:
				if ((object)obj == null) { obj = new MoveMoveInfo(); ProtoReader.NoteObject(obj, reader); }
				// The existing transform is passed in, so nested fields merge into it instead of
				// replacing the whole object.
				UserTransform current = obj.UserTransform;
				// StartSubItem consumes the length prefix and limits the nested Read to that many
				// bytes. The same token must go back to EndSubItem, or the reader's position and
				// limits stay wrong for the following fields.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				// The field is only assigned when the nested read returns a non-null value, so a
				// null result keeps the current transform.
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveMoveInfo(); ProtoReader.NoteObject(obj, reader); }
				// Field numbers with no case are copied into the object's extension store through
				// IExtensible. Write's AppendExtensionData then emits them again, so they survive
				// a read and write round trip.
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveMoveInfo(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes only field 1, the transform, followed by any extension data.
	/// </summary>
	private static void Write(MoveMoveReq obj, ProtoWriter writer) {
		// Only an object whose runtime type is exactly MoveMoveReq is accepted, and a derived type
		// is rejected instead of being written as its base. obj must be non-null, because GetType
		// is called on it.
		if ((object)((object)obj).GetType() != (object)typeof(MoveMoveReq)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveMoveReq), ((object)obj).GetType()); }
		UserTransform transform = obj.UserTransform;
		// A null transform writes nothing for field 1, so reading it back leaves UserTransform as
		// the new instance sets it.
		if (transform == null)
		{
		}
		else
		{
			// WireType.String marks a length-delimited field. StartSubItem and EndSubItem wrap the
			// nested Write so that the byte length of the transform precedes its bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Extension data is written after all known fields, which keeps the known fields in
		// ascending order at the front.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Same loop as the other Reads, with field 1 as the transform and every other field number
	/// kept as extension data.
	/// </summary>
	private static MoveMoveReq Read(MoveMoveReq obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveMoveReq(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveMoveReq(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveMoveReq(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes time, id, the transform and anicurveID as fields 1 to 4. The scalar fields are
	/// written even when they are zero. For example, time = 0 still costs two bytes: the header (1
	/// &lt;&lt; 3 | 0 = 8) and a single zero varint byte.
	/// </summary>
	private static void Write(MoveStartAnicurveInfo obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartAnicurveInfo)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartAnicurveInfo), ((object)obj).GetType()); }
		// The time field is written as a varint. A value of 300 takes two bytes after the header,
		// and larger values grow by one byte for every 7 bits.
		ulong num = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt64(num, writer);
		uint num2 = obj.id;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(num2, writer);
		// The transform sits between the scalar fields as field 3, and is written only when it is
		// non-null.
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// anicurveID comes after the nested transform so that the field numbers stay ascending. A
		// zero value is still written.
		uint num3 = obj.anicurveID;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(num3, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the same four fields that the matching Write emits. The nested case 3 merges into any
	/// transform that obj already holds.
	/// </summary>
	private static MoveStartAnicurveInfo Read(MoveStartAnicurveInfo obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartAnicurveInfo(); ProtoReader.NoteObject(obj, reader); }
				ulong num = default(ulong);
				num = reader.ReadUInt64();
				obj.time = num;
				break;
			case 2:
				if ((object)obj == null) { obj = new MoveStartAnicurveInfo(); ProtoReader.NoteObject(obj, reader); }
				uint num2 = default(uint);
				num2 = reader.ReadUInt32();
				obj.id = num2;
				break;
			case 3:
				if ((object)obj == null) { obj = new MoveStartAnicurveInfo(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			// Field 4 fills anicurveID. If the stream lacks it, the field keeps the value the
			// instance already had.
			case 4:
				if ((object)obj == null) { obj = new MoveStartAnicurveInfo(); ProtoReader.NoteObject(obj, reader); }
				uint num3 = default(uint);
				num3 = reader.ReadUInt32();
				obj.anicurveID = num3;
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartAnicurveInfo(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartAnicurveInfo(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes the transform as field 1 when it is non-null, and anicurveID as field 2 in every
	/// case. This uses a direct non-null test, unlike the empty-branch form in the other Writes,
	/// and has the same effect.
	/// </summary>
	private static void Write(MoveStartAnicurveReq obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartAnicurveReq)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartAnicurveReq), ((object)obj).GetType()); }
		UserTransform transform = obj.UserTransform;
		if (transform != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Because anicurveID is written unconditionally, a request with no transform still
		// produces at least the field 2 header and its value.
		uint num = obj.anicurveID;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(num, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads field 1 into the transform and field 2 into anicurveID. Any other number goes to
	/// extension data.
	/// </summary>
	private static MoveStartAnicurveReq Read(MoveStartAnicurveReq obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartAnicurveReq(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			case 2:
				if ((object)obj == null) { obj = new MoveStartAnicurveReq(); ProtoReader.NoteObject(obj, reader); }
				uint num = default(uint);
				num = reader.ReadUInt32();
				obj.anicurveID = num;
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartAnicurveReq(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartAnicurveReq(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Same layout as the other Info writers: time as field 1, id as field 2, and the transform as
	/// field 3 only when it is present.
	/// </summary>
	private static void Write(MoveStartBePulledInfo obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartBePulledInfo)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartBePulledInfo), ((object)obj).GetType()); }
		ulong num = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt64(num, writer);
		uint num2 = obj.id;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(num2, writer);
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Field numbers 1, 2 and 3 match MoveStartBePulledInfo's Write, so a round trip restores time,
	/// id and the transform.
	/// </summary>
	private static MoveStartBePulledInfo Read(MoveStartBePulledInfo obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartBePulledInfo(); ProtoReader.NoteObject(obj, reader); }
				ulong num = default(ulong);
				num = reader.ReadUInt64();
				obj.time = num;
				break;
			case 2:
				if ((object)obj == null) { obj = new MoveStartBePulledInfo(); ProtoReader.NoteObject(obj, reader); }
				uint num2 = default(uint);
				num2 = reader.ReadUInt32();
				obj.id = num2;
				break;
			case 3:
				if ((object)obj == null) { obj = new MoveStartBePulledInfo(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartBePulledInfo(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartBePulledInfo(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes the transform as field 1, the only known field of this request, followed by extension
	/// data.
	/// </summary>
	private static void Write(MoveStartBePulledReq obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartBePulledReq)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartBePulledReq), ((object)obj).GetType()); }
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Mirrors the Write above. A stream with only unknown fields still yields a new instance whose
	/// extension store holds them.
	/// </summary>
	private static MoveStartBePulledReq Read(MoveStartBePulledReq obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartBePulledReq(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartBePulledReq(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartBePulledReq(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes time, id and the optional transform as fields 1 to 3. Zero scalars are still emitted.
	/// </summary>
	private static void Write(MoveStartDashInfo obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartDashInfo)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartDashInfo), ((object)obj).GetType()); }
		ulong num = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt64(num, writer);
		uint num2 = obj.id;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(num2, writer);
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads fields 1 to 3. A nested transform merges into the one already on obj when obj was
	/// passed in non-null.
	/// </summary>
	private static MoveStartDashInfo Read(MoveStartDashInfo obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartDashInfo(); ProtoReader.NoteObject(obj, reader); }
				ulong num = default(ulong);
				num = reader.ReadUInt64();
				obj.time = num;
				break;
			case 2:
				if ((object)obj == null) { obj = new MoveStartDashInfo(); ProtoReader.NoteObject(obj, reader); }
				uint num2 = default(uint);
				num2 = reader.ReadUInt32();
				obj.id = num2;
				break;
			case 3:
				if ((object)obj == null) { obj = new MoveStartDashInfo(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartDashInfo(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartDashInfo(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes the optional transform as field 1, then extension data.
	/// </summary>
	private static void Write(MoveStartDashReq obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartDashReq)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartDashReq), ((object)obj).GetType()); }
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads field 1 through StartSubItem and EndSubItem. The token pairing must stay intact for
	/// the outer loop to resume at the correct byte.
	/// </summary>
	private static MoveStartDashReq Read(MoveStartDashReq obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartDashReq(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartDashReq(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartDashReq(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes time and id unconditionally, then the transform as field 3 if it is non-null, then
	/// extension data.
	/// </summary>
	private static void Write(MoveStartGenInfo obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartGenInfo)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartGenInfo), ((object)obj).GetType()); }
		ulong num = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt64(num, writer);
		uint num2 = obj.id;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(num2, writer);
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the three fields that the Write above emits. Unknown fields are appended to extension
	/// data, not discarded.
	/// </summary>
	private static MoveStartGenInfo Read(MoveStartGenInfo obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartGenInfo(); ProtoReader.NoteObject(obj, reader); }
				ulong num = default(ulong);
				num = reader.ReadUInt64();
				obj.time = num;
				break;
			case 2:
				if ((object)obj == null) { obj = new MoveStartGenInfo(); ProtoReader.NoteObject(obj, reader); }
				uint num2 = default(uint);
				num2 = reader.ReadUInt32();
				obj.id = num2;
				break;
			case 3:
				if ((object)obj == null) { obj = new MoveStartGenInfo(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartGenInfo(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartGenInfo(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes only the optional transform as field 1, then extension data.
	/// </summary>
	private static void Write(MoveStartGenReq obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStartGenReq)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStartGenReq), ((object)obj).GetType()); }
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads field 1 as a nested transform. An empty input returns a fresh instance from the check
	/// after the loop.
	/// </summary>
	private static MoveStartGenReq Read(MoveStartGenReq obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
			case 1:
				if ((object)obj == null) { obj = new MoveStartGenReq(); ProtoReader.NoteObject(obj, reader); }
				UserTransform current = obj.UserTransform;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UserTransform transform = Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				if (transform != null) { obj.UserTransform = transform; }
				break;
			default:
				if ((object)obj == null) { obj = new MoveStartGenReq(); ProtoReader.NoteObject(obj, reader); }
				reader.AppendExtensionData((IExtensible)obj);
				break;
			} } if ((object)obj == null) { obj = new MoveStartGenReq(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}
	/// <summary>
	/// Writes time, id and the optional transform as fields 1 to 3, the same layout the other Info
	/// writers use, then extension data.
	/// </summary>
	private static void Write(MoveStopInfo obj, ProtoWriter writer) {
		if ((object)((object)obj).GetType() != (object)typeof(MoveStopInfo)) { TypeModel.ThrowUnexpectedSubtype(typeof(MoveStopInfo), ((object)obj).GetType()); }
		ulong num = obj.time;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt64(num, writer);
		uint num2 = obj.id;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(num2, writer);
		// When this is null, field 3 is omitted entirely rather than written as an empty sub-item.
		UserTransform transform = obj.UserTransform;
		if (transform == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(transform, writer);
			Write(transform, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
