// Stand-in for the Unity engine: quality levels, lightmaps, gizmos, movies (Handheld), the download cache
// (Caching), stack traces and the line renderer. No device or renderer is here: settings are kept and read
// back, drawing and playing do nothing.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public sealed class QualitySettings
	{
		static readonly string[] s_Names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int s_Level = 3;

		public static string[] names { get { return (string[])s_Names.Clone(); } }
		public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = Mathf.Clamp(index, 0, s_Names.Length - 1); }
	}

	public enum ColorSpace
	{
		Linear = 1,
	}

	public enum LightmapsMode
	{
		Single = 0,
	}

	public sealed class LightmapData
	{
		public Texture2D lightmap { get; set; }
	}

	public sealed class LightProbes : Object { }

	public sealed class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightmapsMode lightmapsMode { get; set; }
		public static LightProbes lightProbes { get; set; }
		public static ColorSpace bakedColorSpace { get; set; }
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	// Movies and vibration of a handheld device: none here; a movie "plays" for no time.
	public sealed class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit); }

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("Handheld.PlayFullScreenMovie: " + path);
			return true;
		}
	}

	public enum FullScreenMovieControlMode
	{
		Full = 0,
		Hidden = 3,
	}

	public enum FullScreenMovieScalingMode
	{
		None = 0,
		AspectFit = 1,
		Fill = 3,
	}

	// The asset bundle cache of WWW.LoadFromCacheOrDownload: nothing is cached here.
	public sealed class Caching
	{
		public static bool CleanCache() { return true; }
	}

	public sealed class StackTraceUtility
	{
		public static string ExtractStackTrace()
		{
			return new StackTrace(1, true).ToString();
		}
	}

	public sealed class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[2];
		public Color startColor { get; private set; } = Color.white;
		public Color endColor { get; private set; } = Color.white;
		public float startWidth { get; private set; } = 1f;
		public float endWidth { get; private set; } = 1f;
		public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < m_Positions.Length) m_Positions[index] = position; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}
}
