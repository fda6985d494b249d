// Stand-in for the Unity engine (UnityEngine.Screen): a fixed window of a phone's size in landscape; no
// cursor or sleep control.
namespace UnityEngine
{
	public sealed class Screen
	{
		static int s_Width = 1280, s_Height = 720;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static bool lockCursor { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public sealed class SleepTimeout
	{
		public const int SystemSetting = -2;
	}
}
