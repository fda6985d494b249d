// Stand-in for the iFun engine's own protobuf message funapi.management.maintenance_message.MaintenanceMessage
// (the server's maintenance notice): written from the layout in FunMessageSerializer (1 date_start, 2 date_end,
// 3 messages, all optional strings).
using ProtoBuf;

namespace funapi.management.maintenance_message
{
	[global::System.Serializable, ProtoContract(Name = @"MaintenanceMessage")]
	public class MaintenanceMessage : IExtensible
	{
		private string _date_start;
		[ProtoMember(1, Name = @"date_start", DataFormat = DataFormat.Default)]
		public string date_start
		{
			get { return _date_start ?? ""; }
			set { _date_start = value; }
		}
		public bool date_startSpecified
		{
			get { return _date_start != null; }
			set { if (value == (_date_start == null)) _date_start = value ? date_start : null; }
		}

		private string _date_end;
		[ProtoMember(2, Name = @"date_end", DataFormat = DataFormat.Default)]
		public string date_end
		{
			get { return _date_end ?? ""; }
			set { _date_end = value; }
		}
		public bool date_endSpecified
		{
			get { return _date_end != null; }
			set { if (value == (_date_end == null)) _date_end = value ? date_end : null; }
		}

		private string _messages;
		[ProtoMember(3, Name = @"messages", DataFormat = DataFormat.Default)]
		public string messages
		{
			get { return _messages ?? ""; }
			set { _messages = value; }
		}
		public bool messagesSpecified
		{
			get { return _messages != null; }
			set { if (value == (_messages == null)) _messages = value ? messages : null; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
