// Stand-in for the Unity engine (UnityEngine.Screen): a fixed window of a phone's size in landscape; no
// cursor or sleep control.
namespace UnityEngine
{
	public sealed class Screen
	{
		static int s_Width = 1280, s_Height = 720;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static float dpi { get { return 320f; } }
		public static bool fullScreen { get; set; } = true;
		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;

		public static Resolution currentResolution { get { return new Resolution { width = s_Width, height = s_Height, refreshRate = 60 }; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_Width = width;
			s_Height = height;
			fullScreen = fullscreen;
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
		Landscape = 3,
	}
}
