// Stand-in for the iFun engine's own protobuf message funapi.network.ping_message.FunPingMessage (the client
// ping): written from the layout in FunMessageSerializer (1 timestamp, required int64; 2 data, optional bytes).
using ProtoBuf;

namespace funapi.network.ping_message
{
	[global::System.Serializable, ProtoContract(Name = @"FunPingMessage")]
	public class FunPingMessage : IExtensible
	{
		private long _timestamp;
		[ProtoMember(1, IsRequired = true, Name = @"timestamp", DataFormat = DataFormat.TwosComplement)]
		public long timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		private byte[] _data;
		[ProtoMember(2, Name = @"data", DataFormat = DataFormat.Default)]
		public byte[] data
		{
			get { return _data; }
			set { _data = value; }
		}
		public bool dataSpecified
		{
			get { return _data != null; }
			set { if (!value) _data = null; else if (_data == null) _data = new byte[0]; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
