// Stand-in for the Unity engine (UnityEngine.Application): the data folders live under one root chosen by the
// environment variable UNITY_STANDIN_ROOT (default: <temp>/unity-standin), laid out as a Unity editor project:
//   <root>/Assets (dataPath), <root>/Assets/Resources (Resources.Load), <root>/Assets/StreamingAssets,
//   <root>/Persistent (persistentDataPath, PlayerPrefs).
// Quit asks FrameLoop to stop; LoadLevel swaps scenes at the end of the frame through FrameLoop.SceneLoader.
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		public const string RootVariable = "UNITY_STANDIN_ROOT";

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static LogCallback s_LegacyLogCallback;
		public static event LogCallback logMessageReceived;

		internal static bool s_QuitRequested;
		internal static string s_LoadedLevelName = "";

		public static string rootPath
		{
			get
			{
				string root = Environment.GetEnvironmentVariable(RootVariable);
				if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "unity-standin");
				return Path.GetFullPath(root);
			}
		}

		public static string dataPath { get { return Slashes(Path.Combine(rootPath, "Assets")); } }
		public static string streamingAssetsPath { get { return Slashes(Path.Combine(rootPath, "Assets", "StreamingAssets")); } }
		public static string persistentDataPath { get { return Folder(Path.Combine(rootPath, "Persistent")); } }

		static string Folder(string path)
		{
			Directory.CreateDirectory(path);
			return Slashes(path);
		}

		static string Slashes(string path) { return path.Replace('\\', '/'); }

		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsEditor;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXEditor;
				return RuntimePlatform.LinuxEditor;
			}
		}
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Korean; } }

		public static int loadedLevel { get { return 0; } }
		public static bool isLoadingLevel { get { return FrameLoop.s_PendingLevel != null; } }

		// Loads a scene at the end of the frame: destroys the objects not kept by DontDestroyOnLoad and asks
		// FrameLoop.SceneLoader to build the scene's objects.
		public static void LoadLevel(string name)
		{
			FrameLoop.s_PendingLevel = name;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			FrameLoop.s_PendingLevel = levelName;
			FrameLoop.s_PendingLevelOperation = op;
			return op;
		}

		public static void Quit()
		{
			s_QuitRequested = true;
		}

		// No browser here: the address is only logged.
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			s_LegacyLogCallback = handler;
		}

		internal static void Log(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			string trace = stackTrace ?? (type == LogType.Log ? "" : Environment.StackTrace);
			string prefix = type == LogType.Log ? "" : "[" + type + "] ";
			Console.WriteLine(prefix + text);
			if (type == LogType.Exception && stackTrace != null) Console.WriteLine(stackTrace);
			LogCallback legacy = s_LegacyLogCallback;
			if (legacy != null) legacy(text, trace, type);
			LogCallback handlers = logMessageReceived;
			if (handlers != null) handlers(text, trace, type);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxEditor = 16,
	}

	public enum SystemLanguage
	{
		Korean = 23,
	}
}
