// Stand-in for the Unity engine (UnityEngine.WWW): real HTTP GET/POST (and file://)
// on a background task; isDone, text, bytes, error ("404 Not Found", or the connection's failure),
// responseHeaders. A coroutine that yields it resumes once it is done. There is no asset bundle format
// here, so assetBundle is null, as Unity gives for data that is not a bundle of its build.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();
		static int s_InFlight;

		readonly string m_Url;
		readonly Task m_Task;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		Dictionary<string, string> m_Headers = new Dictionary<string, string>();
		volatile bool m_Done;
		AssetBundle m_AssetBundle;
		bool m_AssetBundleTried;

		public WWW(string url) : this(url, null, (Dictionary<string, string>)null) { }

		public WWW(string url, byte[] postData, Hashtable headers)
			: this(url, postData, ToDictionary(headers)) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			Interlocked.Increment(ref s_InFlight);
			m_Task = Task.Run(() => Fetch(url, postData, headers)).ContinueWith(t =>
			{
				if (t.Exception != null) m_Error = Message(t.Exception.GetBaseException());
				m_Done = true;
				Interlocked.Decrement(ref s_InFlight);
			});
		}

		static Dictionary<string, string> ToDictionary(Hashtable headers)
		{
			if (headers == null) return null;
			Dictionary<string, string> d = new Dictionary<string, string>();
			foreach (DictionaryEntry e in headers) d[e.Key.ToString()] = e.Value == null ? "" : e.Value.ToString();
			return d;
		}

		static string Message(Exception e)
		{
			HttpRequestException h = e as HttpRequestException;
			if (h != null && h.InnerException != null) return h.InnerException.Message;
			return e.Message;
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				m_Error = "<url> malformed";
				return;
			}
			if (uri.IsFile)
			{
				string path = uri.LocalPath;
				if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
				else m_Error = "Couldn't open file " + path;
				return;
			}
			using (HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri))
			{
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				if (headers != null)
					foreach (KeyValuePair<string, string> h in headers)
					{
						if (string.Equals(h.Key, "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
						if (request.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
						{
							request.Content.Headers.Remove(h.Key);
							request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
						else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				using (HttpResponseMessage response = await s_Client.SendAsync(request).ConfigureAwait(false))
				{
					Dictionary<string, string> received = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					received["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
					foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers) received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers) received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					m_Headers = received;
					m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
		}

		// While a request is out, frames keep to real time so that game-time timeouts stay meaningful.
		internal static void PaceWithNetwork()
		{
			if (s_InFlight > 0) Thread.Sleep((int)Math.Max(1f, FrameLoop.FrameStep * 1000f));
		}
		public bool isDone { get { return m_Done; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
		public Dictionary<string, string> responseHeaders { get { return m_Done ? m_Headers : new Dictionary<string, string>(); } }

		public string text { get { return Utf8Text(bytes); } }

		// The bytes as UTF-8 text, without a leading byte order mark (also TextAsset.text).
		internal static string Utf8Text(byte[] b)
		{
			if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
			return Encoding.UTF8.GetString(b);
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (!m_Done) return null;
				if (!m_AssetBundleTried)
				{
					m_AssetBundleTried = true;
					if (m_Error == null) m_AssetBundle = AssetBundle.FromBytes(m_Bytes, m_Url);
				}
				return m_AssetBundle;
			}
		}

		public void Dispose() { }

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}
	}
}
