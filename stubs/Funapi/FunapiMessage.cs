// Stand-in for the iFun engine client plug-in (Fun.FunapiMessage): one message on its way through a transport,
// a FunMessage envelope with the protocol it uses and, for a send, the reply it waits for.
using funapi.network.fun_message;

namespace Fun
{
	public class FunapiMessage
	{
		public FunapiMessage(TransportProtocol protocol, string msg_type, FunMessage message)
		{
			this.protocol = protocol;
			this.msg_type = msg_type;
			this.message = message;
		}

		public TransportProtocol protocol { get; private set; }
		public string msg_type { get; private set; }
		public FunMessage message { get; private set; }

		// For a send: the encryption asked for (kDefaultEncryption: the transport's own), the message type of the expected reply (null for none), how long to wait for it in
		// seconds, and whom to tell when it does not come.
		internal EncryptionType encryption = EncryptionType.kDefaultEncryption;
		internal string reply_type;
		internal float reply_timeout;
		internal TimeoutEventHandler reply_missed;
		internal double reply_deadline;   // set when sent
	}
}
