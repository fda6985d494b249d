// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUILayoutOption,
// Font): nothing is drawn and no click arrives, so buttons answer false and fields give
// back the value they were handed; windows call their function once per call, as a repaint would.

namespace UnityEngine
{
	public class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin s_Skin;

		public static GUISkin skin
		{
			get { return s_Skin ?? (s_Skin = new GUISkin()); }
		}

		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
		public static string TextField(Rect position, string text) { return text; }
		public static string TextField(Rect position, string text, GUIStyle style) { return text; }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			if (func != null) func(id);
			return clientRect;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, text); }

		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }

		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return text; }

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}

	public sealed class GUILayoutOption { }

	public sealed class GUIStyle
	{
		public Font font { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public sealed class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle box { get; set; } = new GUIStyle();
		public GUIStyle window { get; set; } = new GUIStyle();
	}

	public enum TextAnchor
	{
		MiddleLeft = 3,
		MiddleCenter = 4,
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
	}

	public sealed class Font : Object { }
}
