/*
 * Hand-written protobuf-net serialization for player-versus-player message objects: each message
 * type gets a static Write and Read overload pair inside a TypeModel subclass. Write emits fields
 * in ascending field-number order. It calls sibling overloads for nested messages, wraps each one
 * in a length-prefixed sub-item, and ends with any stored extension bytes. Read loops over field
 * headers until the reader reports zero. It creates the target object on the first field and
 * registers it with the reader, so callers may pass null or an existing object to merge into. Each
 * Read must use the same field numbers and wire types as its Write, or round-trips lose data.
 */
using torromex;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class FunMessageSerializer : TypeModel
{
  /// <summary>
  /// Writes ApplyFunctionID as field 1 on every call, even when zero, and writes arg1 only when
  /// arg1Specified is set. A header byte is the field number shifted left three bits plus the wire
  /// type, so ID 300 with arg1 5 encodes as 08 AC 02 10 05.
  /// </summary>
  private static void Write(ApplyFunctionInfos instance, ProtoWriter dest)
  {
    // The type must match exactly: an instance of any derived class makes ThrowUnexpectedSubtype
    // throw, because this method writes only the fields listed here.
    if (instance.GetType() != typeof(ApplyFunctionInfos))
      TypeModel.ThrowUnexpectedSubtype(typeof(ApplyFunctionInfos), instance.GetType());
    uint applyFunctionId = instance.ApplyFunctionID;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(applyFunctionId, dest);
    // The Specified flag decides presence, not the value. An arg1 of zero is still sent when the
    // flag is true, and a false flag leaves field 2 out entirely.
    if (instance.arg1Specified)
    {
      uint arg1 = instance.arg1;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(arg1, dest);
    }
    // Raw bytes of fields that Read did not recognize are written after the known fields, so they
    // survive a read-then-write round trip.
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Merges the fields of the current message into instance, or into a new object when instance is
  /// null. Whenever it returns, the result is not null.
  /// </summary>
  private static ApplyFunctionInfos Read(ApplyFunctionInfos instance, ProtoReader source)
  {
    while (true)
    {
      // ReadFieldHeader returns the next field number, or zero at the end of the enclosing
      // sub-item or stream, which ends the loop.
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        switch (num)
        {
          case 1:
            // The object is created only when the first field arrives, and NoteObject registers it
            // with the reader. Every branch repeats this because any field may come first.
            if (instance == null)
            {
              instance = new ApplyFunctionInfos();
              ProtoReader.NoteObject(instance, source);
            }
            // A repeated field 1 overwrites the earlier value, so the last occurrence in the
            // stream wins.
            instance.ApplyFunctionID = source.ReadUInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new ApplyFunctionInfos();
              ProtoReader.NoteObject(instance, source);
            }
            instance.arg1 = source.ReadUInt32();
            // Setting the flag on read keeps arg1's presence, so writing this object back sends
            // field 2 again even if its value is zero.
            instance.arg1Specified = true;
            continue;
          default:
            if (instance == null)
            {
              instance = new ApplyFunctionInfos();
              ProtoReader.NoteObject(instance, source);
            }
            // Any field other than 1 and 2 is consumed and kept on the instance as raw bytes, for
            // Write to append later.
            source.AppendExtensionData(instance);
            continue;
        }
      }
      else
        break;
    }
    // A message with no fields reaches here with instance still null if the caller passed null,
    // and the object is created here instead.
    if (instance == null)
    {
      instance = new ApplyFunctionInfos();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Both fields are written unconditionally, so slotIndex 0 with applyFunctionID 7 still costs
  /// four bytes: 08 00 10 07.
  /// </summary>
  private static void Write(ApplyFunctionTerminateInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(ApplyFunctionTerminateInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof(ApplyFunctionTerminateInfo), instance.GetType());
    uint slotIndex = instance.slotIndex;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(slotIndex, dest);
    uint applyFunctionId = instance.applyFunctionID;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(applyFunctionId, dest);
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Field 1 goes to slotIndex and field 2 to applyFunctionID, the same order Write uses. A field
  /// missing from the stream keeps the value the object already had.
  /// </summary>
  private static ApplyFunctionTerminateInfo Read(ApplyFunctionTerminateInfo instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new ApplyFunctionTerminateInfo();
              ProtoReader.NoteObject(instance, source);
            }
            instance.slotIndex = source.ReadUInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new ApplyFunctionTerminateInfo();
              ProtoReader.NoteObject(instance, source);
            }
            instance.applyFunctionID = source.ReadUInt32();
            continue;
          default:
            if (instance == null)
            {
              instance = new ApplyFunctionTerminateInfo();
              ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
            continue;
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new ApplyFunctionTerminateInfo();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Writes slotIndex, hp and maxHP as fields 1 to 3, each always present. Nothing checks that hp
  /// is at most maxHP; both values are sent exactly as set.
  /// </summary>
  private static void Write(BuffMaxHPIncreaseInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(BuffMaxHPIncreaseInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof(BuffMaxHPIncreaseInfo), instance.GetType());
    uint slotIndex = instance.slotIndex;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(slotIndex, dest);
    uint hp = instance.hp;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(hp, dest);
    uint maxHp = instance.maxHP;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(maxHp, dest);
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Nothing links hp to maxHP here either. Each field is stored as it arrives, and any field
  /// absent from the stream keeps its prior value on a passed-in instance.
  /// </summary>
  private static BuffMaxHPIncreaseInfo Read(BuffMaxHPIncreaseInfo instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new BuffMaxHPIncreaseInfo();
              ProtoReader.NoteObject(instance, source);
            }
            instance.slotIndex = source.ReadUInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new BuffMaxHPIncreaseInfo();
              ProtoReader.NoteObject(instance, source);
            }
            instance.hp = source.ReadUInt32();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new BuffMaxHPIncreaseInfo();
              ProtoReader.NoteObject(instance, source);
            }
            instance.maxHP = source.ReadUInt32();
            continue;
          default:
            if (instance == null)
            {
              instance = new BuffMaxHPIncreaseInfo();
              ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
            continue;
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new BuffMaxHPIncreaseInfo();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// The position sub-message is optional, area is always written, and slotIndex depends on its
  /// Specified flag. So slotIndex 0 with the flag set differs on the wire from an unset slot.
  /// </summary>
  private static void Write(ColliderJudgeReq instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(ColliderJudgeReq))
      TypeModel.ThrowUnexpectedSubtype(typeof(ColliderJudgeReq), instance.GetType());
    Vector2 vector2 = instance.Vector2;
    // A null Vector2 writes nothing for field 1, and the reader then leaves its Vector2 property
    // as the object already had it.
    if (vector2 != null)
    {
      // Nested messages use the length-delimited wire type. StartSubItem and EndSubItem bracket
      // the body written by the Vector2 overload so its length becomes the prefix, and the token
      // pairs the two calls, so they must stay in this order.
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(vector2, dest);
      FunMessageSerializer.Write(vector2, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    // The bool is sent as a varint of 1 or 0 even when false, so area true encodes as 10 01.
    bool area = instance.area;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteBoolean(area, dest);
    if (instance.slotIndexSpecified)
    {
      uint slotIndex = instance.slotIndex;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteUInt32(slotIndex, dest);
    }
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  private static ColliderJudgeReq Read(ColliderJudgeReq instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new ColliderJudgeReq();
              ProtoReader.NoteObject(instance, source);
            }
            // The current Vector2 is passed in, so a second field-1 record in the same message
            // merges into the first instead of starting over.
            Vector2 vector2 = instance.Vector2;
            // StartSubItem reads the length prefix and limits the nested Read to those bytes.
            // EndSubItem returns the reader to the outer message.
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            Vector2 instance1 = FunMessageSerializer.Read(vector2, source);
            ProtoReader.EndSubItem(token1, source);
            Vector2 vector2_1 = instance1;
            // The property is replaced only when the nested Read returns an object; otherwise the
            // value already held stays.
            if (vector2_1 != null)
            {
              instance.Vector2 = vector2_1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new ColliderJudgeReq();
              ProtoReader.NoteObject(instance, source);
            }
            instance.area = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new ColliderJudgeReq();
              ProtoReader.NoteObject(instance, source);
            }
            instance.slotIndex = source.ReadUInt32();
            // Recording presence here keeps a received slotIndex of zero distinct from no
            // slotIndex when the object is written again.
            instance.slotIndexSpecified = true;
            continue;
          default:
            if (instance == null)
            {
              instance = new ColliderJudgeReq();
              ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
            continue;
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new ColliderJudgeReq();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Fields go out as position, then slot, then time. time is a 64-bit varint, so large values take
  /// up to ten bytes.
  /// </summary>
  private static void Write(DashEndInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(DashEndInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof(DashEndInfo), instance.GetType());
    Vector3 vector3 = instance.Vector3;
    if (vector3 != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(vector3, dest);
      FunMessageSerializer.Write(vector3, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    // slotIndex and time are written even when zero, while the position is skipped when null.
    uint slotIndex = instance.slotIndex;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(slotIndex, dest);
    ulong time = instance.time;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteUInt64(time, dest);
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// The position merges into the current Vector3. slotIndex and time are plain last-wins varints,
  /// and unknown fields go to extension data.
  /// </summary>
  private static DashEndInfo Read(DashEndInfo instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new DashEndInfo();
              ProtoReader.NoteObject(instance, source);
            }
            Vector3 vector3 = instance.Vector3;
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            Vector3 vector3_1 = FunMessageSerializer.Read(vector3, source);
            ProtoReader.EndSubItem(token1, source);
            Vector3 vector3_2 = vector3_1;
            if (vector3_2 != null)
            {
              instance.Vector3 = vector3_2;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new DashEndInfo();
              ProtoReader.NoteObject(instance, source);
            }
            instance.slotIndex = source.ReadUInt32();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new DashEndInfo();
              ProtoReader.NoteObject(instance, source);
            }
            // Reads with the 64-bit method to match WriteUInt64 in Write.
            instance.time = source.ReadUInt64();
            continue;
          default:
            if (instance == null)
            {
              instance = new DashEndInfo();
              ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
            continue;
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new DashEndInfo();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Holds only an optional Vector3 in field 1. An instance with a null Vector3 and no stored
  /// extension data encodes to zero bytes.
  /// </summary>
  private static void Write(DashEndReq instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(DashEndReq))
      TypeModel.ThrowUnexpectedSubtype(typeof(DashEndReq), instance.GetType());
    Vector3 vector3 = instance.Vector3;
    if (vector3 != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(vector3, dest);
      FunMessageSerializer.Write(vector3, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// With a single known field, an if/else takes the place of the switch. Field 1 merges into the
  /// current Vector3, and every other field becomes extension data.
  /// </summary>
  private static DashEndReq Read(DashEndReq instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        if (num == 1)
        {
          if (instance == null)
          {
            instance = new DashEndReq();
            ProtoReader.NoteObject(instance, source);
          }
          Vector3 vector3 = instance.Vector3;
          SubItemToken token1 = ProtoReader.StartSubItem(source);
          Vector3 instance1 = FunMessageSerializer.Read(vector3, source);
          ProtoReader.EndSubItem(token1, source);
          Vector3 vector3_1 = instance1;
          if (vector3_1 != null)
            instance.Vector3 = vector3_1;
        }
        else
        {
          if (instance == null)
          {
            instance = new DashEndReq();
            ProtoReader.NoteObject(instance, source);
          }
          source.AppendExtensionData(instance);
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new DashEndReq();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Field numbers differ from DashEndInfo: here time is field 2 and slotIndex is field 3, so bytes
  /// from one message do not decode as the other.
  /// </summary>
  private static void Write(DashStartInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(DashStartInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof(DashStartInfo), instance.GetType());
    UserTransform userTransform = instance.UserTransform;
    if (userTransform != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(userTransform, dest);
      FunMessageSerializer.Write(userTransform, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    ulong time = instance.time;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteUInt64(time, dest);
    uint slotIndex = instance.slotIndex;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(slotIndex, dest);
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// The UserTransform sub-message merges through the UserTransform overload of Read. time and
  /// slotIndex follow this message's own numbering, 2 then 3.
  /// </summary>
  private static DashStartInfo Read(DashStartInfo instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new DashStartInfo();
              ProtoReader.NoteObject(instance, source);
            }
            UserTransform userTransform = instance.UserTransform;
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            UserTransform instance1 = FunMessageSerializer.Read(userTransform, source);
            ProtoReader.EndSubItem(token1, source);
            UserTransform userTransform1 = instance1;
            if (userTransform1 != null)
            {
              instance.UserTransform = userTransform1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new DashStartInfo();
              ProtoReader.NoteObject(instance, source);
            }
            // Field 2 is the 64-bit time in this message, not the slot index.
            instance.time = source.ReadUInt64();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new DashStartInfo();
              ProtoReader.NoteObject(instance, source);
            }
            instance.slotIndex = source.ReadUInt32();
            continue;
          default:
            if (instance == null)
            {
              instance = new DashStartInfo();
              ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
            continue;
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new DashStartInfo();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Two independent optional sub-messages: Vector3 as field 1 and Vector4 as field 2. Either may
  /// be null and is then left out without affecting the other.
  /// </summary>
  private static void Write(DashStartReq instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(DashStartReq))
      TypeModel.ThrowUnexpectedSubtype(typeof(DashStartReq), instance.GetType());
    Vector3 vector3 = instance.Vector3;
    if (vector3 != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(vector3, dest);
      FunMessageSerializer.Write(vector3, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    Vector4 vector4 = instance.Vector4;
    if (vector4 != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(vector4, dest);
      FunMessageSerializer.Write(vector4, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Each known field merges into the sub-object the instance already holds, through the matching
  /// Vector3 or Vector4 overload of Read.
  /// </summary>
  private static DashStartReq Read(DashStartReq instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new DashStartReq();
              ProtoReader.NoteObject(instance, source);
            }
            Vector3 vector3 = instance.Vector3;
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            Vector3 instance1 = FunMessageSerializer.Read(vector3, source);
            ProtoReader.EndSubItem(token1, source);
            Vector3 vector3_1 = instance1;
            if (vector3_1 != null)
            {
              instance.Vector3 = vector3_1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new DashStartReq();
              ProtoReader.NoteObject(instance, source);
            }
            // Same merge pattern as field 1, using the Vector4 overloads.
            Vector4 vector4 = instance.Vector4;
            SubItemToken token2 = ProtoReader.StartSubItem(source);
            Vector4 instance2 = FunMessageSerializer.Read(vector4, source);
            ProtoReader.EndSubItem(token2, source);
            Vector4 vector4_1 = instance2;
            if (vector4_1 != null)
            {
              instance.Vector4 = vector4_1;
              continue;
            }
            continue;
          default:
            if (instance == null)
            {
              instance = new DashStartReq();
              ProtoReader.NoteObject(instance, source);
            }
            source.AppendExtensionData(instance);
            continue;
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new DashStartReq();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Sends only slotIndex, always, so a message for slot 2 encodes as 08 02 followed by any
  /// extension bytes.
  /// </summary>
  private static void Write(DropPeerInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(DropPeerInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof(DropPeerInfo), instance.GetType());
    uint slotIndex = instance.slotIndex;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    ProtoWriter.WriteUInt32(slotIndex, dest);
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Only field 1 is known, so every other field becomes extension data. A repeated field 1 leaves
  /// the last value.
  /// </summary>
  private static DropPeerInfo Read(DropPeerInfo instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        if (num == 1)
        {
          if (instance == null)
          {
            instance = new DropPeerInfo();
            ProtoReader.NoteObject(instance, source);
          }
          instance.slotIndex = source.ReadUInt32();
        }
        else
        {
          if (instance == null)
          {
            instance = new DropPeerInfo();
            ProtoReader.NoteObject(instance, source);
          }
          source.AppendExtensionData(instance);
        }
      }
      else
        break;
    }
    if (instance == null)
    {
      instance = new DropPeerInfo();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }

  /// <summary>
  /// Each list element becomes its own field-1 record with its own length prefix, in list order. A
  /// null list writes nothing, just as an empty one does, so a reader cannot tell the two apart.
  /// </summary>
  private static void Write(EffectInfo instance, ProtoWriter dest)
  {
    if (instance.GetType() != typeof(EffectInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof(EffectInfo), instance.GetType());
    System.Collections.Generic.List<EffectInfos> effectInfos = instance.EffectInfos;
    if (effectInfos != null)
    {
      foreach (EffectInfos instance1 in effectInfos)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(instance1, dest);
        FunMessageSerializer.Write(instance1, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoWriter.AppendExtensionData(instance, dest);
  }

  /// <summary>
  /// Field 1 records accumulate into the EffectInfos list in stream order, and every other field
  /// becomes extension data.
  /// </summary>
  private static EffectInfo Read(EffectInfo instance, ProtoReader source)
  {
    while (true)
    {
      int num = source.ReadFieldHeader();
      if (num > 0)
      {
        if (num == 1)
        {
          if (instance == null)
          {
            instance = new EffectInfo();
            ProtoReader.NoteObject(instance, source);
          }
          // Elements are added to the list the instance already holds rather than replacing it, so
          // merging into a populated object extends its list.
          System.Collections.Generic.List<EffectInfos> effectInfos = instance.EffectInfos ?? new System.Collections.Generic.List<EffectInfos>();
          // The field number just read is kept so the loop below keeps consuming records while the
          // next header is the same field.
          int fieldNumber = source.FieldNumber;
          // TryReadFieldHeader consumes the next header only when it matches. Otherwise it leaves
          // the header for the outer ReadFieldHeader, so an interleaved different field ends this
          // batch, and later field-1 records come back through this branch.
          do
          {
            System.Collections.Generic.List<EffectInfos> effectInfosList = effectInfos;
            SubItemToken token = ProtoReader.StartSubItem(source);
            // Each element is read starting from null, so every record yields a new EffectInfos
            // object instead of merging into an earlier one.
            EffectInfos instance2 = FunMessageSerializer.Read((EffectInfos) null, source);
            ProtoReader.EndSubItem(token, source);
            effectInfosList.Add(instance2);
          }
          while (source.TryReadFieldHeader(fieldNumber));
        }
        else
        {
          if (instance == null)
          {
            instance = new EffectInfo();
            ProtoReader.NoteObject(instance, source);
          }
          // Unknown fields are stored for Write to append after the list.
          source.AppendExtensionData(instance);
        }
      }
      else
        break;
    }
    // A message with no records still produces an EffectInfo object when the caller passed null.
    if (instance == null)
    {
      instance = new EffectInfo();
      ProtoReader.NoteObject(instance, source);
    }
    return instance;
  }
}
