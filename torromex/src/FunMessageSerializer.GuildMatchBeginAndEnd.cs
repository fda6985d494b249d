/*
 * Converts guild match messages to and from protobuf wire format, one Write/Read overload pair per
 * type, all built on protobuf-net's ProtoWriter and ProtoReader. The two enums, GM_MATCH_STATUS
 * and GM_RESULT_TYPE, are mapped member by member to fixed wire integers, and the message writers
 * and readers repeat that same mapping inline. Each message Write first rejects subclasses, writes
 * its known fields in ascending field-number order, and then appends any preserved unknown fields.
 * Each Read creates its instance only when the first field arrives, sends unrecognised field
 * numbers to extension data, and returns an empty instance for empty input. GMEndInfo holds a
 * repeated field of GMEndInfos, and each item is written and read as a length-delimited
 * sub-message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class FunMessageSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes the enum as a standalone value: it emits its own header for field 1 as a varint, then
	/// the wire number. For example, GM_MATCH_STATUS_PENDING produces the header for field 1
	/// followed by the varint 1.
	/// </summary>
	private static void Write(global::elletra.GM_MATCH_STATUS obj, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		global::elletra.GM_MATCH_STATUS gM_MATCH_STATUS = obj;
		// The wire number comes from which member matched, not from the enum's underlying value,
		// so CANCELED, PENDING and END always encode as 0, 1 and 2. Any other value reaches
		// ThrowEnumException. A new member needs a branch here, in Read, and in the inline copy
		// inside the GMEndInfos writer.
		if (gM_MATCH_STATUS != global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_CANCELED)
		{
			if (gM_MATCH_STATUS != global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_PENDING)
			{
				if (gM_MATCH_STATUS != global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_END)
				{
					ProtoWriter.ThrowEnumException(dest, obj);
				}
				else
				{
					ProtoWriter.WriteInt32(2, dest);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, dest);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, dest);
		}
	}

	/// <summary>
	/// Inverse of the writer above: the result depends only on the int32 read from the stream. 0, 1
	/// and 2 map back to CANCELED, PENDING and END, and any other number goes to
	/// ThrowEnumException.
	/// </summary>
	private static global::elletra.GM_MATCH_STATUS Read(global::elletra.GM_MATCH_STATUS value, ProtoReader source)
	{
		// Initialised up front so the variable is definitely assigned on every path, including the
		// branch that throws.
		global::elletra.GM_MATCH_STATUS result = default(global::elletra.GM_MATCH_STATUS);
		int num = source.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					source.ThrowEnumException(typeof(global::elletra.GM_MATCH_STATUS), num);
				}
				else
				{
					result = global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_END;
				}
			}
			else
			{
				result = global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_PENDING;
			}
		}
		else
		{
			result = global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_CANCELED;
		}
		return result;
	}

	/// <summary>
	/// Maps the thirteen GM_RESULT_TYPE members, in the order this chain tests them, to wire
	/// numbers 0 through 12 under a field-1 varint header. For example, GM_RESULT_TYPE_SLOT_IS_FULL
	/// is written as 7. An unlisted value throws through ThrowEnumException.
	/// </summary>
	private static void Write(global::elletra.GM_RESULT_TYPE obj, ProtoWriter dest)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		global::elletra.GM_RESULT_TYPE gM_RESULT_TYPE = obj;
		if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS)
		{
			if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL)
			{
				if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ)
				{
					if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL)
					{
						if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER)
						{
							if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED)
							{
								if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE)
								{
									if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL)
									{
										if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT)
										{
											if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT)
											{
												if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN)
												{
													if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY)
													{
														if (gM_RESULT_TYPE != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END)
														{
															ProtoWriter.ThrowEnumException(dest, obj);
														}
														else
														{
															ProtoWriter.WriteInt32(12, dest);
														}
													}
													else
													{
														ProtoWriter.WriteInt32(11, dest);
													}
												}
												else
												{
													ProtoWriter.WriteInt32(10, dest);
												}
											}
											else
											{
												ProtoWriter.WriteInt32(9, dest);
											}
										}
										else
										{
											ProtoWriter.WriteInt32(8, dest);
										}
									}
									else
									{
										ProtoWriter.WriteInt32(7, dest);
									}
								}
								else
								{
									ProtoWriter.WriteInt32(6, dest);
								}
							}
							else
							{
								ProtoWriter.WriteInt32(5, dest);
							}
						}
						else
						{
							ProtoWriter.WriteInt32(4, dest);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(3, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(2, dest);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, dest);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, dest);
		}
	}

	/// <summary>
	/// Reverses the 0..12 mapping; for example, reading 11 yields
	/// GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY. A negative number or anything above 12 is passed to
	/// ThrowEnumException.
	/// </summary>
	private static global::elletra.GM_RESULT_TYPE Read(global::elletra.GM_RESULT_TYPE value, ProtoReader source)
	{
		global::elletra.GM_RESULT_TYPE result = default(global::elletra.GM_RESULT_TYPE);
		int num = source.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (num != 12)
														{
															source.ThrowEnumException(typeof(global::elletra.GM_RESULT_TYPE), num);
														}
														else
														{
															result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END;
														}
													}
													else
													{
														result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY;
													}
												}
												else
												{
													result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN;
												}
											}
											else
											{
												result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT;
											}
										}
										else
										{
											result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT;
										}
									}
									else
									{
										result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL;
									}
								}
								else
								{
									result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE;
								}
							}
							else
							{
								result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED;
							}
						}
						else
						{
							result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER;
						}
					}
					else
					{
						result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL;
					}
				}
				else
				{
					result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ;
				}
			}
			else
			{
				result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL;
			}
		}
		else
		{
			result = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS;
		}
		return result;
	}

	/// <summary>
	/// GMBeginReq has no known fields, so its only output is the extension data Read kept from
	/// unknown fields. A request built in code with no extension data is written as zero bytes.
	/// </summary>
	private static void Write(global::elletra.GMBeginReq obj, ProtoWriter dest)
	{
		// Only the exact type is accepted, because this method knows only this type's field
		// layout. A derived instance is refused rather than partly written.
		if (obj.GetType() != typeof(global::elletra.GMBeginReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GMBeginReq), obj.GetType());
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Every field header is unknown to this type, so each field's payload is stored as extension
	/// data for Write to re-emit. The instance is created on the first field and registered with
	/// the reader through NoteObject.
	/// </summary>
	private static global::elletra.GMBeginReq Read(global::elletra.GMBeginReq obj, ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the message or enclosing sub-item, which ends
		// the loop.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				global::elletra.GMBeginReq gMBeginReq = new global::elletra.GMBeginReq();
				ProtoReader.NoteObject(gMBeginReq, source);
				obj = gMBeginReq;
			}
			source.AppendExtensionData(obj);
		}
		// An empty payload never enters the loop, so this fallback ensures the caller always gets
		// an instance, never null.
		if (obj == null)
		{
			global::elletra.GMBeginReq gMBeginReq2 = new global::elletra.GMBeginReq();
			ProtoReader.NoteObject(gMBeginReq2, source);
			obj = gMBeginReq2;
		}
		return obj;
	}

	/// <summary>
	/// Writes field 1 with the same inline 0..12 result mapping as the standalone enum writer.
	/// Field 1 is written even when the value is GM_RESULT_TYPE_SUCCESS (wire 0), then extension
	/// data follows.
	/// </summary>
	private static void Write(global::elletra.GMBeginRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::elletra.GMBeginRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GMBeginRes), obj.GetType());
		}
		// The property is read once into a local, and only that copy is mapped.
		global::elletra.GM_RESULT_TYPE gM_RESULT_TYPE = obj.GM_RESULT_TYPE;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		global::elletra.GM_RESULT_TYPE gM_RESULT_TYPE2 = gM_RESULT_TYPE;
		if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS)
		{
			if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL)
			{
				if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ)
				{
					if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL)
					{
						if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER)
						{
							if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED)
							{
								if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE)
								{
									if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL)
									{
										if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT)
										{
											if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT)
											{
												if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN)
												{
													if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY)
													{
														if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END)
														{
															ProtoWriter.ThrowEnumException(dest, gM_RESULT_TYPE2);
														}
														else
														{
															ProtoWriter.WriteInt32(12, dest);
														}
													}
													else
													{
														ProtoWriter.WriteInt32(11, dest);
													}
												}
												else
												{
													ProtoWriter.WriteInt32(10, dest);
												}
											}
											else
											{
												ProtoWriter.WriteInt32(9, dest);
											}
										}
										else
										{
											ProtoWriter.WriteInt32(8, dest);
										}
									}
									else
									{
										ProtoWriter.WriteInt32(7, dest);
									}
								}
								else
								{
									ProtoWriter.WriteInt32(6, dest);
								}
							}
							else
							{
								ProtoWriter.WriteInt32(5, dest);
							}
						}
						else
						{
							ProtoWriter.WriteInt32(4, dest);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(3, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(2, dest);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, dest);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, dest);
		}
		// Unknown fields kept by Read are appended after the known ones, so a message that is read
		// and then re-written keeps them.
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Field 1 is decoded into GM_RESULT_TYPE and every other field number goes to extension data.
	/// If field 1 appears more than once, each occurrence overwrites the property, so the last one
	/// wins. If it never appears, this method does not assign the property.
	/// </summary>
	private static global::elletra.GMBeginRes Read(global::elletra.GMBeginRes obj, ProtoReader source)
	{
		// Shared across loop iterations; it is overwritten in the switch before each use.
		global::elletra.GM_RESULT_TYPE gM_RESULT_TYPE = default(global::elletra.GM_RESULT_TYPE);
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (obj == null)
				{
					global::elletra.GMBeginRes gMBeginRes = new global::elletra.GMBeginRes();
					ProtoReader.NoteObject(gMBeginRes, source);
					obj = gMBeginRes;
				}
				source.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					global::elletra.GMBeginRes gMBeginRes2 = new global::elletra.GMBeginRes();
					ProtoReader.NoteObject(gMBeginRes2, source);
					obj = gMBeginRes2;
				}
				// Example: bytes 08 0A are header 8, which is (1 << 3) | varint for field 1,
				// followed by the varint 10. That yields GM_RESULT_TYPE_HAS_BEGUN.
				int num = source.ReadInt32();
				switch (num)
				{
				case 0:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS;
					break;
				case 1:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL;
					break;
				case 2:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ;
					break;
				case 3:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL;
					break;
				case 4:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER;
					break;
				case 5:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED;
					break;
				case 6:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE;
					break;
				case 7:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL;
					break;
				case 8:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT;
					break;
				case 9:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT;
					break;
				case 10:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN;
					break;
				case 11:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY;
					break;
				case 12:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END;
					break;
				default:
					source.ThrowEnumException(typeof(global::elletra.GM_RESULT_TYPE), num);
					break;
				}
				// Only a matched case reaches this assignment with a new value; an unmatched
				// number goes to ThrowEnumException in the default case.
				obj.GM_RESULT_TYPE = gM_RESULT_TYPE;
			}
		}
		if (obj == null)
		{
			global::elletra.GMBeginRes gMBeginRes3 = new global::elletra.GMBeginRes();
			ProtoReader.NoteObject(gMBeginRes3, source);
			obj = gMBeginRes3;
		}
		return obj;
	}

	/// <summary>
	/// Writes fields 1 to 10 in ascending order. isFirstInformation, endTime, myRoomIndex and
	/// GM_RESULT_TYPE are always written. The two names are skipped when null, the two image
	/// versions and retainScore are gated by their Specified flags, and each list item becomes its
	/// own field-7 sub-message.
	/// </summary>
	private static void Write(global::elletra.GMEndInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::elletra.GMEndInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GMEndInfo), obj.GetType());
		}
		// A bool field that is always emitted, so false is written explicitly as 0 instead of
		// being omitted.
		bool value = obj.isFirstInformation;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(value, dest);
		global::System.String homeGuildName = obj.HomeGuildName;
		// Only null suppresses the field. An empty string is still written as a zero-length field
		// 2.
		if (homeGuildName != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(homeGuildName, dest);
		}
		// Presence is decided by the flag, not the value. With the flag true, a version of 0 is
		// still written; with it false, any version is left out.
		if (obj.HomeGuildImageVersionSpecified)
		{
			uint value2 = obj.HomeGuildImageVersion;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(value2, dest);
		}
		global::System.String awayGuildName = obj.AwayGuildName;
		if (awayGuildName != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(awayGuildName, dest);
		}
		if (obj.AwayGuildImageVersionSpecified)
		{
			uint value3 = obj.AwayGuildImageVersion;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(value3, dest);
		}
		// endTime is written unconditionally as an unsigned 64-bit varint, so zero is emitted too.
		ulong value4 = obj.endTime;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
		ProtoWriter.WriteUInt64(value4, dest);
		// A null list and an empty list both write nothing for field 7, so a reader cannot tell
		// them apart.
		global::System.Collections.Generic.List<global::elletra.GMEndInfos> gMEndInfos = obj.GMEndInfos;
		if (gMEndInfos != null)
		{
			global::System.Collections.Generic.List<global::elletra.GMEndInfos>.Enumerator enumerator = gMEndInfos.GetEnumerator();
			while (enumerator.MoveNext())
			{
				global::elletra.GMEndInfos current = enumerator.Current;
				// Each element gets its own field-7 header with wire type String
				// (length-delimited). StartSubItem and EndSubItem bracket the nested bytes so the
				// length prefix matches them. Write(current) resolves to the GMEndInfos overload
				// below.
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		// myRoomIndex is always written as an unsigned varint, including 0.
		uint value5 = obj.myRoomIndex;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(value5, dest);
		if (obj.retainScoreSpecified)
		{
			uint value6 = obj.retainScore;
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(value6, dest);
		}
		// Field 10 uses the same 0..12 result mapping as GMBeginRes, under header number 10
		// instead of 1.
		global::elletra.GM_RESULT_TYPE gM_RESULT_TYPE = obj.GM_RESULT_TYPE;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
		global::elletra.GM_RESULT_TYPE gM_RESULT_TYPE2 = gM_RESULT_TYPE;
		if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS)
		{
			if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL)
			{
				if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ)
				{
					if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL)
					{
						if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER)
						{
							if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED)
							{
								if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE)
								{
									if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL)
									{
										if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT)
										{
											if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT)
											{
												if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN)
												{
													if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY)
													{
														if (gM_RESULT_TYPE2 != global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END)
														{
															ProtoWriter.ThrowEnumException(dest, gM_RESULT_TYPE2);
														}
														else
														{
															ProtoWriter.WriteInt32(12, dest);
														}
													}
													else
													{
														ProtoWriter.WriteInt32(11, dest);
													}
												}
												else
												{
													ProtoWriter.WriteInt32(10, dest);
												}
											}
											else
											{
												ProtoWriter.WriteInt32(9, dest);
											}
										}
										else
										{
											ProtoWriter.WriteInt32(8, dest);
										}
									}
									else
									{
										ProtoWriter.WriteInt32(7, dest);
									}
								}
								else
								{
									ProtoWriter.WriteInt32(6, dest);
								}
							}
							else
							{
								ProtoWriter.WriteInt32(5, dest);
							}
						}
						else
						{
							ProtoWriter.WriteInt32(4, dest);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(3, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(2, dest);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, dest);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Dispatches on field number. Every branch first creates and registers the instance if none
	/// exists yet, so the message is allocated only once something arrives. Fields 1 to 10 go to
	/// their properties and anything else is kept as extension data.
	/// </summary>
	private static global::elletra.GMEndInfo Read(global::elletra.GMEndInfo obj, ProtoReader source)
	{
		global::elletra.GM_RESULT_TYPE gM_RESULT_TYPE = default(global::elletra.GM_RESULT_TYPE);
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo, source);
					obj = gMEndInfo;
				}
				obj.isFirstInformation = source.ReadBoolean();
				break;
			case 2:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo2 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo2, source);
					obj = gMEndInfo2;
				}
				// The value is assigned only when ReadString returns non-null, so any earlier
				// value is left in place otherwise.
				global::System.String homeGuildName = source.ReadString();
				if (homeGuildName != null)
				{
					obj.HomeGuildName = homeGuildName;
				}
				break;
			case 3:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo3 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo3, source);
					obj = gMEndInfo3;
				}
				// The Specified flag is set together with the value so that a later Write emits
				// field 3 again; without it, the version would be dropped on the way back out.
				obj.HomeGuildImageVersion = source.ReadUInt32();
				obj.HomeGuildImageVersionSpecified = true;
				break;
			case 4:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo4 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo4, source);
					obj = gMEndInfo4;
				}
				global::System.String awayGuildName = source.ReadString();
				if (awayGuildName != null)
				{
					obj.AwayGuildName = awayGuildName;
				}
				break;
			case 5:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo5 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo5, source);
					obj = gMEndInfo5;
				}
				// Mirrors field 3: the value and its presence flag are set together so field 5
				// survives a round trip.
				obj.AwayGuildImageVersion = source.ReadUInt32();
				obj.AwayGuildImageVersionSpecified = true;
				break;
			case 6:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo6 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo6, source);
					obj = gMEndInfo6;
				}
				obj.endTime = source.ReadUInt64();
				break;
			case 7:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo7 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo7, source);
					obj = gMEndInfo7;
				}
				// If obj already holds a list, the parsed items are appended after its existing
				// entries.
				global::System.Collections.Generic.List<global::elletra.GMEndInfos> gMEndInfos = obj.GMEndInfos;
				if (gMEndInfos == null)
				{
					gMEndInfos = new global::System.Collections.Generic.List<global::elletra.GMEndInfos>();
				}
				// The current field number is saved so the do-while can consume a run of
				// consecutive field-7 entries in one pass. TryReadFieldHeader advances only when
				// the next header is also field 7. For example, three adjacent items are read
				// here; an interleaved field 8 ends the run and returns control to the outer
				// switch, and a later field 7 re-enters this case.
				int fieldNumber2 = source.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<global::elletra.GMEndInfos> list = gMEndInfos;
					// StartSubItem reads the length prefix and limits the nested Read to those
					// bytes. Passing null makes the nested Read create a fresh GMEndInfos for each
					// item.
					SubItemToken to = ProtoReader.StartSubItem(source);
					global::elletra.GMEndInfos item = Read((global::elletra.GMEndInfos)null, source);
					ProtoReader.EndSubItem(to, source);
					list.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			case 8:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo8 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo8, source);
					obj = gMEndInfo8;
				}
				// myRoomIndex is read as an unsigned 32-bit varint; a repeated field 8 overwrites
				// the earlier value.
				obj.myRoomIndex = source.ReadUInt32();
				break;
			case 9:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo9 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo9, source);
					obj = gMEndInfo9;
				}
				// As with the image versions, the flag marks retainScore as present so Write emits
				// field 9 again.
				obj.retainScore = source.ReadUInt32();
				obj.retainScoreSpecified = true;
				break;
			case 10:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo10 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo10, source);
					obj = gMEndInfo10;
				}
				// Same 0..12 mapping as elsewhere; for example, wire 3 gives
				// GM_RESULT_TYPE_CHANNEL_HAS_FULL.
				int num2 = source.ReadInt32();
				switch (num2)
				{
				case 0:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS;
					break;
				case 1:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_FAIL;
					break;
				case 2:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_WRONG_REQ;
					break;
				case 3:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_CHANNEL_HAS_FULL;
					break;
				case 4:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_YOU_ARE_NOT_MASTER;
					break;
				case 5:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_INVITED;
					break;
				case 6:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_ALEADY_INVITE;
					break;
				case 7:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SLOT_IS_FULL;
					break;
				case 8:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALEADY_QUIT;
					break;
				case 9:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_NOT_EMPTY_SLOT;
					break;
				case 10:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_HAS_BEGUN;
					break;
				case 11:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_SOMEONE_STILL_NOT_READY;
					break;
				case 12:
					gM_RESULT_TYPE = global::elletra.GM_RESULT_TYPE.GM_RESULT_TYPE_ALREADY_END;
					break;
				default:
					source.ThrowEnumException(typeof(global::elletra.GM_RESULT_TYPE), num2);
					break;
				}
				obj.GM_RESULT_TYPE = gM_RESULT_TYPE;
				break;
			// Unknown field numbers are kept as extension data instead of being skipped, so Write
			// can reproduce them after the known fields.
			default:
				if (obj == null)
				{
					global::elletra.GMEndInfo gMEndInfo11 = new global::elletra.GMEndInfo();
					ProtoReader.NoteObject(gMEndInfo11, source);
					obj = gMEndInfo11;
				}
				source.AppendExtensionData(obj);
				break;
			}
		}
		// Covers an empty GMEndInfo, including a zero-length sub-message, so the result is never
		// null.
		if (obj == null)
		{
			global::elletra.GMEndInfo gMEndInfo12 = new global::elletra.GMEndInfo();
			ProtoReader.NoteObject(gMEndInfo12, source);
			obj = gMEndInfo12;
		}
		return obj;
	}

	/// <summary>
	/// Writes two always-present varint fields: field 1 for the match status (0 to 2) and field 2
	/// for the match result (0 or 1), then extension data. It is called once per list item from the
	/// GMEndInfo writer, inside that item's sub-item bracket.
	/// </summary>
	private static void Write(global::elletra.GMEndInfos obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::elletra.GMEndInfos))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::elletra.GMEndInfos), obj.GetType());
		}
		global::elletra.GM_MATCH_STATUS gM_MATCH_STATUS = obj.GM_MATCH_STATUS;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		global::elletra.GM_MATCH_STATUS gM_MATCH_STATUS2 = gM_MATCH_STATUS;
		if (gM_MATCH_STATUS2 != global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_CANCELED)
		{
			if (gM_MATCH_STATUS2 != global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_PENDING)
			{
				if (gM_MATCH_STATUS2 != global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_END)
				{
					ProtoWriter.ThrowEnumException(dest, gM_MATCH_STATUS2);
				}
				else
				{
					ProtoWriter.WriteInt32(2, dest);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(1, dest);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, dest);
		}
		global::elletra.GM_MATCH_RESULT gM_MATCH_RESULT = obj.GM_MATCH_RESULT;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		global::elletra.GM_MATCH_RESULT gM_MATCH_RESULT2 = gM_MATCH_RESULT;
		// GM_MATCH_RESULT members carry a STATUS prefix in their names. GM_MATCH_STATUS_WIN
		// encodes as 0 and GM_MATCH_STATUS_LOSE as 1; any other value throws.
		if (gM_MATCH_RESULT2 != global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_WIN)
		{
			if (gM_MATCH_RESULT2 != global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_LOSE)
			{
				ProtoWriter.ThrowEnumException(dest, gM_MATCH_RESULT2);
			}
			else
			{
				ProtoWriter.WriteInt32(1, dest);
			}
		}
		else
		{
			ProtoWriter.WriteInt32(0, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Decodes one list item: field 1 into GM_MATCH_STATUS, field 2 into GM_MATCH_RESULT, and
	/// everything else into extension data. When it is called from the GMEndInfo reader, the reader
	/// is bounded to this item's length, so the loop stops at the item's end.
	/// </summary>
	private static global::elletra.GMEndInfos Read(global::elletra.GMEndInfos obj, ProtoReader source)
	{
		global::elletra.GM_MATCH_STATUS gM_MATCH_STATUS = default(global::elletra.GM_MATCH_STATUS);
		global::elletra.GM_MATCH_RESULT gM_MATCH_RESULT = default(global::elletra.GM_MATCH_RESULT);
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (obj == null)
					{
						global::elletra.GMEndInfos gMEndInfos = new global::elletra.GMEndInfos();
						ProtoReader.NoteObject(gMEndInfos, source);
						obj = gMEndInfos;
					}
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						global::elletra.GMEndInfos gMEndInfos2 = new global::elletra.GMEndInfos();
						ProtoReader.NoteObject(gMEndInfos2, source);
						obj = gMEndInfos2;
					}
					// Only 0 and 1 are valid here. For example, wire 1 gives GM_MATCH_STATUS_LOSE,
					// while 2 goes to ThrowEnumException even though 2 is valid for the status
					// field.
					int num2 = source.ReadInt32();
					switch (num2)
					{
					case 0:
						gM_MATCH_RESULT = global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_WIN;
						break;
					case 1:
						gM_MATCH_RESULT = global::elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_LOSE;
						break;
					default:
						source.ThrowEnumException(typeof(global::elletra.GM_MATCH_RESULT), num2);
						break;
					}
					obj.GM_MATCH_RESULT = gM_MATCH_RESULT;
				}
			}
			else
			{
				if (obj == null)
				{
					global::elletra.GMEndInfos gMEndInfos3 = new global::elletra.GMEndInfos();
					ProtoReader.NoteObject(gMEndInfos3, source);
					obj = gMEndInfos3;
				}
				// Uses the same 0..2 status mapping as the standalone GM_MATCH_STATUS reader; for
				// example, wire 2 gives GM_MATCH_STATUS_END.
				int num = source.ReadInt32();
				switch (num)
				{
				case 0:
					gM_MATCH_STATUS = global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_CANCELED;
					break;
				case 1:
					gM_MATCH_STATUS = global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_PENDING;
					break;
				case 2:
					gM_MATCH_STATUS = global::elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_END;
					break;
				default:
					source.ThrowEnumException(typeof(global::elletra.GM_MATCH_STATUS), num);
					break;
				}
				obj.GM_MATCH_STATUS = gM_MATCH_STATUS;
			}
		}
		// A zero-length item still becomes an instance, so the list in GMEndInfo receives an
		// object for it, not null.
		if (obj == null)
		{
			global::elletra.GMEndInfos gMEndInfos4 = new global::elletra.GMEndInfos();
			ProtoReader.NoteObject(gMEndInfos4, source);
			obj = gMEndInfos4;
		}
		return obj;
	}
}
