// Stand-in for the iFun engine client plug-in (Fun.FunapiTcpTransport): the TCP link to a game server. Each
// message goes out as a 4-byte big-endian length followed by that many bytes: the FunMessage envelope encoded
// with FunMessageSerializer (the game's body rides in it as an extension). A background thread reads replies in
// the same framing; they are decoded and handed on from Update, on the game's thread. Only the protobuf
// encoding is carried; an encryption this client can't carry out (the iFun engine's own ciphers) is refused at
// Start through FailureCallback, and nothing is sent.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using funapi.network.fun_message;

namespace Fun
{
	public class FunapiTcpTransport : FunapiTransport
	{
		public FunapiTcpTransport(string hostname_or_ip, ushort port, FunEncoding encoding)
			: base(TransportProtocol.kTcp, encoding)
		{
			addr_ = new HostAddr(hostname_or_ip, port);
		}

		public void SetEncryption(EncryptionType encryption)
		{
			encryption_ = encryption;
		}

		internal override string Describe()
		{
			return string.Format("Tcp {0}:{1} ({2}, {3})", addr_.host, addr_.port, Encoding,
				encryption_ == EncryptionType.kDefaultEncryption ? "no encryption" : encryption_.ToString());
		}

		internal override void Start()
		{
			if (state != TransportState.kNone)
				return;

			if (Encoding != FunEncoding.kProtobuf)
			{
				OnFailure(ErrorCode.kConnectFailed, "encoding " + Encoding + " is not carried by this client");
				return;
			}

			encryptor_ = null;
			if (encryption_ != EncryptionType.kDefaultEncryption)
			{
				Encryptor encryptor = Encryptor.Create(encryption_);
				if (!encryptor.Available)
				{
					OnFailure(ErrorCode.kUnknownEncryption, encryption_ + " is not available in this client");
					return;
				}
				encryptor_ = encryptor;
			}

			int generation = Interlocked.Increment(ref generation_);
			TcpClient client = new TcpClient();
			client.NoDelay = true;
			client_ = client;
			state = TransportState.kConnecting;
			connect_clock_.Restart();
			DebugUtils.Log("Tcp transport: connecting to " + addr_.host + ":" + addr_.port);

			System.Threading.Tasks.Task connect;
			try
			{
				connect = client.ConnectAsync(addr_.host, addr_.port);
			}
			catch (Exception e)
			{
				Close();
				OnFailure(ErrorCode.kConnectFailed, e.Message);
				return;
			}
			connect.ContinueWith(task =>
			{
				if (task.IsFaulted || task.IsCanceled)
					events_.Enqueue(new Event(generation, EventKind.ConnectFailed, null,
						task.Exception != null ? task.Exception.GetBaseException().Message : "canceled"));
				else
					events_.Enqueue(new Event(generation, EventKind.Connected, null, null));
			});
		}

		internal override void Stop()
		{
			if (state == TransportState.kNone)
				return;
			Close();
			OnStopped();
		}

		internal override void Send(FunapiMessage message, EncryptionType encryption)
		{
			if (state != TransportState.kConnected)
				return;

			MemoryStream body = new MemoryStream();
			body.Write(new byte[kHeaderSize], 0, kHeaderSize);
			FunapiNetwork.Serializer.Serialize(body, message.message);
			byte[] frame = body.ToArray();
			int length = frame.Length - kHeaderSize;

			Encryptor encryptor = encryption == EncryptionType.kDefaultEncryption ? encryptor_ : Encryptor.Create(encryption);
			if (encryptor != null)
			{
				ArraySegment<byte> payload = new ArraySegment<byte>(frame, kHeaderSize, length);
				string header = string.Empty;
				if (encryptor.Encrypt(payload, payload, ref header) < 0)
				{
					Fail(ErrorCode.kEncryptionFailed, "can't encrypt " + message.msg_type + " with " + encryptor.encryption);
					return;
				}
			}

			BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(frame, 0, kHeaderSize), length);
			try
			{
				stream_.Write(frame, 0, frame.Length);
			}
			catch (Exception e)
			{
				Fail(ErrorCode.kSendFailed, e.Message);
			}
		}

		internal override void Update()
		{
			Event ev;
			while (events_.TryDequeue(out ev))
			{
				if (ev.generation != generation_ || state == TransportState.kNone)
					continue;   // from a link that is gone

				switch (ev.kind)
				{
				case EventKind.Connected:
					stream_ = client_.GetStream();
					state = TransportState.kConnected;
					int generation = ev.generation;
					NetworkStream stream = stream_;
					Thread reader = new Thread(() => ReceiveLoop(generation, stream));
					reader.IsBackground = true;
					reader.Name = "FunapiTcpTransport receive";
					reader.Start();
					DebugUtils.Log("Tcp transport: connected to " + addr_.host + ":" + addr_.port);
					OnStarted();
					break;

				case EventKind.ConnectFailed:
					Close();
					OnFailure(ErrorCode.kConnectFailed, ev.detail);
					break;

				case EventKind.Received:
					Receive(ev.body);
					break;

				case EventKind.Closed:
					DebugUtils.Log("Tcp transport: closed by the server");
					Close();
					OnStopped();
					Reconnect();
					break;

				case EventKind.Failed:
					Fail(ErrorCode.kReceiveFailed, ev.detail);
					break;
				}
			}

			if (state == TransportState.kConnecting && ConnectTimeout > 0f &&
			    connect_clock_.Elapsed.TotalSeconds >= ConnectTimeout)
			{
				Close();
				OnConnectTimeout();
			}
		}

		private void Receive(byte[] body)
		{
			if (encryptor_ != null && encryptor_.Decrypt(new ArraySegment<byte>(body), new ArraySegment<byte>(body), string.Empty) < 0)
			{
				Fail(ErrorCode.kEncryptionFailed, "can't decrypt a message");
				return;
			}

			FunMessage message;
			try
			{
				message = (FunMessage)FunapiNetwork.Serializer.Deserialize(new MemoryStream(body), null, typeof(FunMessage));
			}
			catch (Exception e)
			{
				Fail(ErrorCode.kReceiveFailed, "undecodable message: " + e.Message);
				return;
			}
			OnReceived(new FunapiMessage(Protocol, message.msgtype, message));
		}

		// A failure on a link that was up: it goes down, and the game hears both.
		private void Fail(ErrorCode code, string detail)
		{
			bool was_linked = state == TransportState.kConnected;
			Close();
			OnFailure(code, detail);
			if (was_linked)
			{
				OnStopped();
				Reconnect();
			}
		}

		private void Reconnect()
		{
			if (AutoReconnect)
				Start();
		}

		private void Close()
		{
			Interlocked.Increment(ref generation_);
			state = TransportState.kNone;
			if (client_ != null)
				client_.Close();
			client_ = null;
			stream_ = null;
		}

		// The background reader: whole frames go to the queue that Update empties.
		private void ReceiveLoop(int generation, NetworkStream stream)
		{
			try
			{
				byte[] header = new byte[kHeaderSize];
				while (true)
				{
					if (!ReadFully(stream, header))
						break;
					int length = BinaryPrimitives.ReadInt32BigEndian(header);
					if (length < 0)
					{
						events_.Enqueue(new Event(generation, EventKind.Failed, null, "bad frame length " + length));
						return;
					}
					byte[] body = new byte[length];
					if (!ReadFully(stream, body))
						break;
					events_.Enqueue(new Event(generation, EventKind.Received, body, null));
				}
				events_.Enqueue(new Event(generation, EventKind.Closed, null, null));
			}
			catch (Exception e)
			{
				events_.Enqueue(new Event(generation, EventKind.Failed, null, e.Message));
			}
		}

		private static bool ReadFully(NetworkStream stream, byte[] buffer)
		{
			int offset = 0;
			while (offset < buffer.Length)
			{
				int read = stream.Read(buffer, offset, buffer.Length - offset);
				if (read <= 0)
					return false;
				offset += read;
			}
			return true;
		}

		private enum EventKind { Connected, ConnectFailed, Received, Closed, Failed }

		private struct Event
		{
			public Event(int generation, EventKind kind, byte[] body, string detail)
			{
				this.generation = generation;
				this.kind = kind;
				this.body = body;
				this.detail = detail;
			}
			public readonly int generation;
			public readonly EventKind kind;
			public readonly byte[] body;
			public readonly string detail;
		}

		private const int kHeaderSize = 4;

		private readonly HostAddr addr_;
		private EncryptionType encryption_ = EncryptionType.kDefaultEncryption;
		private Encryptor encryptor_;
		private TcpClient client_;
		private NetworkStream stream_;
		private int generation_;
		private readonly Stopwatch connect_clock_ = new Stopwatch();
		private readonly ConcurrentQueue<Event> events_ = new ConcurrentQueue<Event>();
	}
}
