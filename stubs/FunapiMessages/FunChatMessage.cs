// Stand-in for the iFun engine's own protobuf message funapi.service.multicast_message.FunChatMessage (a chat
// line sent over a multicast channel): written from the layout in FunMessageSerializer (1 sender, 2 text,
// both optional strings).
using ProtoBuf;

namespace funapi.service.multicast_message
{
	[global::System.Serializable, ProtoContract(Name = @"FunChatMessage")]
	public class FunChatMessage : IExtensible
	{
		private string _sender;
		[ProtoMember(1, Name = @"sender", DataFormat = DataFormat.Default)]
		public string sender
		{
			get { return _sender ?? ""; }
			set { _sender = value; }
		}
		public bool senderSpecified
		{
			get { return _sender != null; }
			set { if (value == (_sender == null)) _sender = value ? sender : null; }
		}

		private string _text;
		[ProtoMember(2, Name = @"text", DataFormat = DataFormat.Default)]
		public string text
		{
			get { return _text ?? ""; }
			set { _text = value; }
		}
		public bool textSpecified
		{
			get { return _text != null; }
			set { if (value == (_text == null)) _text = value ? text : null; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
