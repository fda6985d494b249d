// Stand-in for the Unity engine (UnityEngine.Resources, UnityEngine.TextAsset): Resources.Load reads the file
// <Application.dataPath>/Resources/<path>.<ext> (text and .bytes as TextAsset, .png/.jpg as Texture2D,
// .wav/.ogg/.mp3 as AudioClip) and gives the same object on later loads; a path with no such file, or of a
// kind with no file format here (prefabs), gives null, as Unity does for a missing resource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };
		static readonly string[] s_ImageExtensions = { ".png", ".jpg", ".jpeg" };
		static readonly string[] s_AudioExtensions = { ".wav", ".ogg", ".mp3" };
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string folder = Path.Combine(Application.dataPath, "Resources");
			string basePath = Path.Combine(folder, path.Replace('\\', '/'));
			if (Accepts(systemTypeInstance, typeof(TextAsset)))
			{
				string file = Find(basePath, s_TextExtensions);
				if (file != null) return Cached(file, () => new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) });
			}
			if (Accepts(systemTypeInstance, typeof(Texture2D)))
			{
				string file = Find(basePath, s_ImageExtensions);
				if (file != null) return Cached(file, () =>
				{
					Texture2D tex = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(file) };
					tex.LoadImage(File.ReadAllBytes(file));
					return tex;
				});
			}
			if (Accepts(systemTypeInstance, typeof(AudioClip)))
			{
				string file = Find(basePath, s_AudioExtensions);
				if (file != null) return Cached(file, () => new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = WavLength(file) });
			}
			return null;
		}

		static bool Accepts(Type requested, Type kind)
		{
			return requested == null || requested.IsAssignableFrom(kind);
		}

		static string Find(string basePath, string[] extensions)
		{
			foreach (string ext in extensions)
				if (File.Exists(basePath + ext)) return basePath + ext;
			return null;
		}

		static Object Cached(string file, Func<Object> create)
		{
			Object o;
			if (s_Loaded.TryGetValue(file, out o) && o) return o;
			o = create();
			s_Loaded[file] = o;
			return o;
		}

		// Length of a PCM .wav file from its header (0 for other formats).
		static float WavLength(string file)
		{
			byte[] d = File.ReadAllBytes(file);
			if (d.Length < 44 || Encoding.ASCII.GetString(d, 0, 4) != "RIFF") return 0f;
			int byteRate = BitConverter.ToInt32(d, 28);
			int pos = 12;
			while (pos + 8 <= d.Length)
			{
				string id = Encoding.ASCII.GetString(d, pos, 4);
				int size = BitConverter.ToInt32(d, pos + 4);
				if (id == "data") return byteRate > 0 ? (float)size / byteRate : 0f;
				pos += 8 + size;
			}
			return 0f;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			if (ReferenceEquals(assetToUnload, null)) return;
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(s_Loaded))
				if (ReferenceEquals(kv.Value, assetToUnload)) s_Loaded.Remove(kv.Key);
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Finish();
			return op;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		internal TextAsset(byte[] bytes) { m_Bytes = bytes ?? new byte[0]; }

		public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

		public string text { get { return WWW.Utf8Text(m_Bytes); } }

		public override string ToString() { return text; }
	}
}
