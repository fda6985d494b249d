using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Fun;
using funapi.network.fun_message;
using ProtoBuf;
using UnityEngine;

// Test support: the lobby server as a TCP listener on 127.0.0.1 speaking the iFun framing (a 4-byte big-endian
// length, then the FunMessage envelope whose extension numbered by the message type holds the body).
public static class FunServer
{
	public static readonly FunMessageSerializer Model = new FunMessageSerializer();

	// A listener on a free loopback port.
	public static TcpListener Listen(out int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		port = ((IPEndPoint)listener.LocalEndpoint).Port;
		return listener;
	}

	// The server's side, on a worker thread: `session` runs on the first client's stream.
	public static Task<T> Accept<T>(TcpListener listener, Func<NetworkStream, T> session)
	{
		return Task.Run(() =>
		{
			using (TcpClient client = listener.AcceptTcpClient())
				return session(client.GetStream());
		});
	}

	static byte[] ReadExactly(NetworkStream stream, int count)
	{
		byte[] buffer = new byte[count];
		int offset = 0;
		while (offset < count)
		{
			int read = stream.Read(buffer, offset, count - offset);
			if (read <= 0) throw new EndOfStreamException();
			offset += read;
		}
		return buffer;
	}

	public static FunMessage Read(NetworkStream stream)
	{
		byte[] header = ReadExactly(stream, 4);
		int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
		return (FunMessage)Model.Deserialize(new MemoryStream(ReadExactly(stream, length)), null, typeof(FunMessage));
	}

	public static void Write(NetworkStream stream, MessageType type, object body)
	{
		FunMessage msg = new FunMessage();
		msg.msgtype = type.ToString();
		Extensible.AppendValue(Model, msg, (int)type, DataFormat.Default, body);
		MemoryStream ms = new MemoryStream();
		Model.Serialize(ms, msg);
		byte[] bytes = ms.ToArray();
		stream.Write(new byte[] { (byte)(bytes.Length >> 24), (byte)(bytes.Length >> 16), (byte)(bytes.Length >> 8), (byte)bytes.Length }, 0, 4);
		stream.Write(bytes, 0, bytes.Length);
	}

	// Runs frames, 5 ms apart, until `until` holds (at most 10 seconds); true when it held.
	public static bool Pump(Func<bool> until)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (!until() && DateTime.UtcNow < end)
		{
			FrameLoop.Run(1);
			System.Threading.Thread.Sleep(5);
		}
		return until();
	}
}
