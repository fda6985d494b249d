// Stand-in for the Unity engine (UnityEngine.Debug): logs to the console and to Application's log callbacks.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Application.Log(LogType.Log, message, null); }
		public static void Log(object message, Object context) { Application.Log(LogType.Log, message, null); }
		public static void LogWarning(object message) { Application.Log(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { Application.Log(LogType.Warning, message, null); }
		public static void LogError(object message) { Application.Log(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { Application.Log(LogType.Error, message, null); }

		public static void LogException(Exception exception)
		{
			Application.Log(LogType.Exception, exception == null ? "null" : exception.GetType().Name + ": " + exception.Message, exception == null ? null : exception.ToString());
		}


		public static void Assert(bool condition) { if (!condition) Application.Log(LogType.Assert, "Assertion failed", null); }

		// No screen: lines and rays are not drawn.
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }

		// The editor's pause button: the stand-in has no editor; it only logs.
		public static void Break() { Log("Debug.Break"); }
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}
}
