// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): keeps its values in the file
// <Application.persistentDataPath>/PlayerPrefs.txt, written by Save, at the end of a frame that changed a
// value, and on quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		static string s_File;
		static bool s_Dirty;

		static Dictionary<string, object> Values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (s_Values == null || s_File != file)
				{
					s_File = file;
					s_Values = Load(file);
					s_Dirty = false;
				}
				return s_Values;
			}
		}

		static Dictionary<string, object> Load(string file)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			if (!File.Exists(file)) return values;
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				switch (parts[0])
				{
					case "i": values[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "f": values[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
					default: values[key] = value; break;
				}
			}
			return values;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			s_Dirty = true;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) s_Dirty = true;
		}

		public static void Save()
		{
			if (s_Values == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(s_File));
			File.WriteAllText(s_File, sb.ToString(), new UTF8Encoding(false));
			s_Dirty = false;
		}

		internal static void SaveIfChanged()
		{
			if (s_Dirty) Save();
		}
	}
}
