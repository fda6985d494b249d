// Stand-in for the iFun engine's own protobuf message funapi.network.fun_message.FunMessage (the envelope of
// every packet): written from the layout in FunMessageSerializer (1 sid, 2 msgtype, 3 seq, 4 ack, all optional).
// The game's bodies ride in it as extension fields whose field number is their Fun.MessageType value.
using ProtoBuf;

namespace funapi.network.fun_message
{
	[global::System.Serializable, ProtoContract(Name = @"FunMessage")]
	public class FunMessage : IExtensible
	{
		private string _sid;
		[ProtoMember(1, Name = @"sid", DataFormat = DataFormat.Default)]
		public string sid
		{
			get { return _sid ?? ""; }
			set { _sid = value; }
		}
		public bool sidSpecified
		{
			get { return _sid != null; }
			set { if (value == (_sid == null)) _sid = value ? sid : null; }
		}

		private string _msgtype;
		[ProtoMember(2, Name = @"msgtype", DataFormat = DataFormat.Default)]
		public string msgtype
		{
			get { return _msgtype ?? ""; }
			set { _msgtype = value; }
		}
		public bool msgtypeSpecified
		{
			get { return _msgtype != null; }
			set { if (value == (_msgtype == null)) _msgtype = value ? msgtype : null; }
		}

		private uint? _seq;
		[ProtoMember(3, Name = @"seq", DataFormat = DataFormat.TwosComplement)]
		public uint seq
		{
			get { return _seq ?? 0u; }
			set { _seq = value; }
		}
		public bool seqSpecified
		{
			get { return _seq != null; }
			set { if (value == (_seq == null)) _seq = value ? seq : (uint?)null; }
		}

		private uint? _ack;
		[ProtoMember(4, Name = @"ack", DataFormat = DataFormat.TwosComplement)]
		public uint ack
		{
			get { return _ack ?? 0u; }
			set { _ack = value; }
		}
		public bool ackSpecified
		{
			get { return _ack != null; }
			set { if (value == (_ack == null)) _ack = value ? ack : (uint?)null; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
