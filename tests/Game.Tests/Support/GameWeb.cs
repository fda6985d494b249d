using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using UnityEngine;

// The game keeps its state in singletons and one frame loop: its tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Test support: the game's web API as a listener on 127.0.0.1, one for the whole run (NGCWCFWebMgr
// takes its URLs from DefineSystem.SERVER_URL once, at its first Initialize). Each request is
// answered by the reply a test registered for its _msgtype; one with none gets a 404, so the
// game's own failure path runs.
public static class GameWeb
{
	class Host : MonoBehaviour { }

	static HttpListener s_Http;

	// Reply bodies by _msgtype, from the request's JSON body.
	public static readonly ConcurrentDictionary<string, Func<JsonElement, string>> Replies = new ConcurrentDictionary<string, Func<JsonElement, string>>();

	// Every request received, in order: its _msgtype and its JSON body.
	public static readonly ConcurrentQueue<Tuple<string, string>> Requests = new ConcurrentQueue<Tuple<string, string>>();

	// A fresh engine and game web manager, with no replies registered.
	public static void Start()
	{
		FrameLoop.Reset();
		GameState.Reset();
		// The reset ends any request still in flight, so none holds the one-request-at-a-time gate.
		SolriRel.FLWCFWeb.isWebConnectting = false;
		Replies.Clear();
		while (Requests.TryDequeue(out _)) { }
		if (s_Http == null)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			DefineSystem.SERVER_URL = "http://127.0.0.1:" + port + "/v1/";
			s_Http = new HttpListener();
			s_Http.Prefixes.Add(DefineSystem.SERVER_URL);
			s_Http.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}
		Host host = new GameObject("web").AddComponent<Host>();
		NGCWCFWebMgr.Instance.Initialize(false, SolriRel.FLWebEncodeType.UTF8, host, NGCWCFWebMgr.Request);
		// Initialize runs once per process; later tests hand the manager this run's host.
		typeof(NGCWCFWebMgr).GetField("coroutineCom", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
			.SetValue(NGCWCFWebMgr.Instance, host);
	}

	// Runs frames until `until` holds (at most maxFrames); true when it held.
	public static bool RunUntil(Func<bool> until, int maxFrames = 900)
	{
		FrameLoop.Run(maxFrames, until);
		return until();
	}

	// The JSON body of the last request of that _msgtype, or null.
	public static JsonElement? LastRequest(string msgType)
	{
		JsonElement? found = null;
		foreach (Tuple<string, string> r in Requests)
			if (r.Item1 == msgType) found = JsonDocument.Parse(r.Item2).RootElement;
		return found;
	}

	static void Serve()
	{
		while (s_Http.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = s_Http.GetContext(); }
			catch (HttpListenerException) { return; }
			string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
			JsonElement json = JsonDocument.Parse(body.Length > 0 ? body : "{}").RootElement;
			string type = json.TryGetProperty("_msgtype", out JsonElement t) ? t.GetString() : "";
			Requests.Enqueue(Tuple.Create(type, body));
			Func<JsonElement, string> reply;
			if (Replies.TryGetValue(type, out reply))
			{
				byte[] bytes = Encoding.UTF8.GetBytes(reply(json));
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			}
			else ctx.Response.StatusCode = 404;
			ctx.Response.Close();
		}
	}
}
