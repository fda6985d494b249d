// Stand-in for the Unity engine (UnityEngine.Time): game time, advanced by FrameLoop by a fixed step per
// frame (FrameLoop.FrameStep) so that runs do not depend on the machine's speed.
namespace UnityEngine
{
	public sealed class Time
	{
		internal static double s_Time, s_UnscaledTime, s_FixedTime, s_LevelLoadTime;
		internal static float s_DeltaTime, s_UnscaledDeltaTime;
		internal static bool s_InFixedUpdate;
		internal static int s_FrameCount;
		static float s_TimeScale = 1f;
		static float s_FixedDeltaTime = 0.02f;

		public static float time { get { return s_InFixedUpdate ? (float)s_FixedTime : (float)s_Time; } }
		public static float deltaTime { get { return s_InFixedUpdate ? s_FixedDeltaTime : s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
		public static int frameCount { get { return s_FrameCount; } }

		public static float fixedDeltaTime
		{
			get { return s_FixedDeltaTime; }
			set { s_FixedDeltaTime = value > 0.0001f ? value : 0.0001f; }
		}

		public static float maximumDeltaTime { get; set; } = 0.3333333f;

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}
	}
}
