// Stand-in for the iFun engine's own protobuf message funapi.service.multicast_message.FunMulticastMessage (the
// multicast channel envelope): written from the layout in FunMessageSerializer (1 channel, required string;
// 2 join, 3 leave, 4 bounce, optional bools). Chat bodies (FunChatMessage) ride in it as extension fields.
using ProtoBuf;

namespace funapi.service.multicast_message
{
	[global::System.Serializable, ProtoContract(Name = @"FunMulticastMessage")]
	public class FunMulticastMessage : IExtensible
	{
		private string _channel;
		[ProtoMember(1, IsRequired = true, Name = @"channel", DataFormat = DataFormat.Default)]
		public string channel
		{
			get { return _channel; }
			set { _channel = value; }
		}

		private bool? _join;
		[ProtoMember(2, Name = @"join", DataFormat = DataFormat.Default)]
		public bool join
		{
			get { return _join ?? false; }
			set { _join = value; }
		}
		public bool joinSpecified
		{
			get { return _join != null; }
			set { if (value == (_join == null)) _join = value ? join : (bool?)null; }
		}

		private bool? _leave;
		[ProtoMember(3, Name = @"leave", DataFormat = DataFormat.Default)]
		public bool leave
		{
			get { return _leave ?? false; }
			set { _leave = value; }
		}
		public bool leaveSpecified
		{
			get { return _leave != null; }
			set { if (value == (_leave == null)) _leave = value ? leave : (bool?)null; }
		}

		private bool? _bounce;
		[ProtoMember(4, Name = @"bounce", DataFormat = DataFormat.Default)]
		public bool bounce
		{
			get { return _bounce ?? false; }
			set { _bounce = value; }
		}
		public bool bounceSpecified
		{
			get { return _bounce != null; }
			set { if (value == (_bounce == null)) _bounce = value ? bounce : (bool?)null; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
