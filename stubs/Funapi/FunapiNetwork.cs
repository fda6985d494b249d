// Stand-in for the iFun engine client plug-in (Fun.FunapiNetwork): the game's session with one server over the
// transports attached to it. CreateFunMessage puts a game message into a FunMessage envelope as the extension
// whose field number is its Fun.MessageType (encoded by FunMessageSerializer); SendMessage sends it, or keeps it
// until its transport is linked (the roots send their access request before Start). Replies are handed to the
// handler registered for their message type, and the maintenance message to MaintenanceCallback, from Update,
// which the game calls from its own Update. The first session id the server sends starts the session; with
// session reliability each message carries a sequence number and acknowledges the last one received, and
// Stop(false) keeps the session and its unsent messages for the next Start.
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using funapi.network.fun_message;
using ProtoBuf;

namespace Fun
{
	public delegate void MessageEventHandler(string msg_type, object body);
	public delegate void SessionInitHandler(string session_id);
	public delegate void SessionCloseHandler();

	public class FunapiNetwork
	{
		// The project's precompiled protobuf model of FunMessage and every game message.
		internal static readonly FunMessageSerializer Serializer = new FunMessageSerializer();

		public FunapiNetwork(bool session_reliability)
		{
			session_reliability_ = session_reliability;
		}

		public event SessionInitHandler OnSessionInitiated;
		public event SessionCloseHandler OnSessionClosed;
		public event MessageEventHandler MaintenanceCallback;

		public bool SessionReliability
		{
			get { return session_reliability_; }
		}

		public bool Started { get; private set; }

		// The default transport is linked.
		public bool Connected
		{
			get
			{
				FunapiTransport transport = GetTransport(default_protocol_);
				return transport != null && transport.state == TransportState.kConnected;
			}
		}

		public void AttachTransport(FunapiTransport transport)
		{
			if (transports_.ContainsKey(transport.Protocol))
			{
				DebugUtils.LogError("FunapiNetwork: a " + transport.Protocol + " transport is attached already");
				return;
			}
			transports_.Add(transport.Protocol, transport);
			transport.ReceivedHandler = OnTransportReceived;
			transport.LinkedHandler = OnTransportLinked;
			if (default_protocol_ == TransportProtocol.kDefault)
				default_protocol_ = transport.Protocol;
			if (Started)
				transport.Start();
		}

		public bool HasTransport(TransportProtocol protocol)
		{
			return transports_.ContainsKey(protocol);
		}

		public void SetDefaultProtocol(TransportProtocol protocol)
		{
			default_protocol_ = protocol;
		}

		public TransportProtocol GetDefaultProtocol()
		{
			return default_protocol_;
		}

		public FunEncoding GetEncoding(TransportProtocol protocol)
		{
			FunapiTransport transport = GetTransport(protocol);
			return transport != null ? transport.Encoding : FunEncoding.kNone;
		}

		public string GetConfigInfo()
		{
			StringBuilder info = new StringBuilder();
			info.AppendFormat("default protocol {0}", default_protocol_);
			foreach (FunapiTransport transport in transports_.Values)
				info.Append("; ").Append(transport.Describe());
			return info.ToString();
		}

		public void RegisterHandler(string type, MessageEventHandler handler)
		{
			handlers_[type] = handler;
		}

		public void Start()
		{
			Started = true;
			foreach (FunapiTransport transport in new List<FunapiTransport>(transports_.Values))
				transport.Start();
		}

		public void Stop(bool clear_session)
		{
			Started = false;
			foreach (FunapiTransport transport in new List<FunapiTransport>(transports_.Values))
				transport.Stop();
			expected_replies_.Clear();

			if (!clear_session)
				return;
			pending_.Clear();
			seq_ = 0;
			ack_ = null;
			bool had_session = session_id_.Length > 0;
			session_id_ = "";
			if (had_session && OnSessionClosed != null)
				OnSessionClosed();
		}

		// Runs the transports' events and received messages, then the replies that did not come in time.
		public void Update()
		{
			foreach (FunapiTransport transport in new List<FunapiTransport>(transports_.Values))
				transport.Update();

			double now = clock_.Elapsed.TotalSeconds;
			for (int i = 0; i < expected_replies_.Count; )
			{
				FunapiMessage sent = expected_replies_[i];
				if (now < sent.reply_deadline)
				{
					i++;
					continue;
				}
				expected_replies_.RemoveAt(i);
				DebugUtils.Log("FunapiNetwork: no " + sent.reply_type + " came after " + sent.msg_type);
				if (sent.reply_missed != null)
					sent.reply_missed(sent.reply_type);
			}
		}

		public FunMessage CreateFunMessage(object body, MessageType msg_type)
		{
			FunMessage message = new FunMessage();
			message.msgtype = MessageTable.Lookup(msg_type);
			Extensible.AppendValue(Serializer, message, (int)msg_type, DataFormat.Default, body);
			return message;
		}

		// The game message that rides in the envelope as msg_type's extension, or null.
		public object GetMessage(FunMessage message, MessageType msg_type)
		{
			System.Type type = MessageTable.GetType(msg_type);
			object body;
			if (message == null || type == null ||
			    !Extensible.TryGetValue(Serializer, type, message, (int)msg_type, DataFormat.Default, true, out body))
			{
				DebugUtils.Log("FunapiNetwork: the message holds no " + msg_type);
				return null;
			}
			return body;
		}

		public void SendMessage(MessageType msg_type, FunMessage message,
		                        EncryptionType encryption = EncryptionType.kDefaultEncryption,
		                        TransportProtocol protocol = TransportProtocol.kDefault,
		                        string expected_reply_type = null, float expected_reply_time = 0f,
		                        TimeoutEventHandler onReplyMissed = null)
		{
			if (protocol == TransportProtocol.kDefault)
				protocol = default_protocol_;
			FunapiTransport transport = GetTransport(protocol);
			if (transport == null)
			{
				DebugUtils.LogError("FunapiNetwork: no " + protocol + " transport to send " + msg_type);
				return;
			}

			message.msgtype = MessageTable.Lookup(msg_type);
			FunapiMessage outgoing = new FunapiMessage(protocol, message.msgtype, message);
			outgoing.encryption = encryption;
			outgoing.reply_type = expected_reply_type;
			outgoing.reply_timeout = expected_reply_time;
			outgoing.reply_missed = onReplyMissed;

			if (transport.state == TransportState.kConnected && !pending_.Exists(m => m.protocol == protocol))
				Deliver(transport, outgoing);
			else
				pending_.Add(outgoing);
		}

		private void Deliver(FunapiTransport transport, FunapiMessage outgoing)
		{
			FunMessage message = outgoing.message;
			if (session_id_.Length > 0)
				message.sid = session_id_;
			if (session_reliability_)
			{
				message.seq = ++seq_;
				if (ack_.HasValue)
					message.ack = ack_.Value;
			}
			transport.Send(outgoing, outgoing.encryption);

			if (!string.IsNullOrEmpty(outgoing.reply_type))
			{
				outgoing.reply_deadline = clock_.Elapsed.TotalSeconds + outgoing.reply_timeout;
				expected_replies_.Add(outgoing);
			}
		}

		// The transport is linked: what waited for it goes out, in order.
		private void OnTransportLinked(TransportProtocol protocol)
		{
			FunapiTransport transport = GetTransport(protocol);
			List<FunapiMessage> waiting = pending_.FindAll(m => m.protocol == protocol);
			pending_.RemoveAll(m => m.protocol == protocol);
			foreach (FunapiMessage outgoing in waiting)
			{
				if (transport.state != TransportState.kConnected)
				{
					pending_.Add(outgoing);
					continue;
				}
				Deliver(transport, outgoing);
			}
		}

		private void OnTransportReceived(TransportProtocol protocol, FunapiMessage received)
		{
			FunMessage message = received.message;
			if (message.sidSpecified && message.sid.Length > 0 && message.sid != session_id_)
			{
				bool first = session_id_.Length == 0;
				session_id_ = message.sid;
				if (first && OnSessionInitiated != null)
					OnSessionInitiated(session_id_);
			}
			if (session_reliability_ && message.seqSpecified)
				ack_ = message.seq;

			string type = received.msg_type;
			int expected = expected_replies_.FindIndex(m => m.reply_type == type);
			if (expected >= 0)
				expected_replies_.RemoveAt(expected);

			if (type == MessageTable.Lookup(MessageType.pbuf_maintenance))
			{
				if (MaintenanceCallback != null)
					MaintenanceCallback(type, message);
				return;
			}

			MessageEventHandler handler;
			if (handlers_.TryGetValue(type, out handler))
				handler(type, message);
			else
				DebugUtils.Log("FunapiNetwork: no handler for " + type);
		}

		private FunapiTransport GetTransport(TransportProtocol protocol)
		{
			FunapiTransport transport;
			return transports_.TryGetValue(protocol, out transport) ? transport : null;
		}

		private readonly bool session_reliability_;
		private TransportProtocol default_protocol_ = TransportProtocol.kDefault;
		private readonly Dictionary<TransportProtocol, FunapiTransport> transports_ = new Dictionary<TransportProtocol, FunapiTransport>();
		private readonly Dictionary<string, MessageEventHandler> handlers_ = new Dictionary<string, MessageEventHandler>();
		private readonly List<FunapiMessage> pending_ = new List<FunapiMessage>();
		private readonly List<FunapiMessage> expected_replies_ = new List<FunapiMessage>();
		private readonly Stopwatch clock_ = Stopwatch.StartNew();
		private string session_id_ = "";
		private uint seq_;
		private uint? ack_;
	}
}
