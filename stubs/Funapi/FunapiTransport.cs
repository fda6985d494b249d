// Stand-in for the iFun engine client plug-in (Fun.FunapiTransport): the base of a transport, one link to a
// server for one protocol. It keeps the link's state and the events the game registers; all of them are raised
// on the game's thread, from FunapiNetwork.Update (called by the game's Update), or from Stop.
namespace Fun
{
	public abstract class FunapiTransport
	{
		protected FunapiTransport(TransportProtocol protocol, FunEncoding encoding)
		{
			protocol_ = protocol;
			encoding_ = encoding;
			state = TransportState.kNone;
		}

		// The link is up.
		public event TransportEventHandler StartedCallback;
		// The link went down (Stop, or closed by the server, or after a failure).
		public event TransportEventHandler StoppedCallback;
		// Connecting, sending or receiving failed (also: an encryption this client can't carry out).
		public event TransportEventHandler FailureCallback;
		// No link within ConnectTimeout seconds.
		public event TransportEventHandler ConnectTimeoutCallback;

		// Seconds (of real time) a connect may take; 0 or less waits for the system's own timeout.
		public float ConnectTimeout { get; set; }

		// Connect again by itself when a started link goes down.
		public bool AutoReconnect { get; set; }

		public TransportState state { get; protected set; }

		internal TransportProtocol Protocol { get { return protocol_; } }
		internal FunEncoding Encoding { get { return encoding_; } }

		// Set by the FunapiNetwork that holds the transport: each received message, and the moment the link is up
		// (before StartedCallback), when the network sends what it kept waiting.
		internal TransportMessageHandler ReceivedHandler;
		internal TransportEventHandler LinkedHandler;

		internal abstract void Start();
		internal abstract void Stop();
		internal abstract void Send(FunapiMessage message, EncryptionType encryption);
		internal abstract void Update();
		internal abstract string Describe();

		protected void OnStarted()
		{
			if (LinkedHandler != null) LinkedHandler(protocol_);
			if (StartedCallback != null) StartedCallback(protocol_);
		}

		protected void OnStopped()
		{
			if (StoppedCallback != null) StoppedCallback(protocol_);
		}

		protected void OnFailure(ErrorCode code, string detail)
		{
			DebugUtils.LogError(string.Format("{0} transport: {1} ({2})", protocol_, code, detail));
			if (FailureCallback != null) FailureCallback(protocol_);
		}

		protected void OnConnectTimeout()
		{
			DebugUtils.Log(string.Format("{0} transport: connect timed out after {1} s", protocol_, ConnectTimeout));
			if (ConnectTimeoutCallback != null) ConnectTimeoutCallback(protocol_);
		}

		protected void OnReceived(FunapiMessage message)
		{
			if (ReceivedHandler != null) ReceivedHandler(protocol_, message);
		}

		private readonly TransportProtocol protocol_;
		private readonly FunEncoding encoding_;
	}
}
