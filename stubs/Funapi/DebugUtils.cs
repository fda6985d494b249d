// Stand-in for the iFun engine client plug-in (Fun.DebugUtils): the plug-in's log and assert helpers, written
// to the Unity stand-in's log.
namespace Fun
{
	public static class DebugUtils
	{
		public static void Assert(bool condition)
		{
			UnityEngine.Debug.Assert(condition);
		}

		public static void Log(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			UnityEngine.Debug.Log(string.Format(format, args));
		}

		internal static void LogError(string message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
