// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent,
// GUILayoutOption, Event): nothing is drawn and no click arrives, so buttons answer false and fields give
// back the value they were handed; windows call their function once per call, as a repaint would.
using System;

namespace UnityEngine
{
	public class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin s_Skin;

		public static GUISkin skin
		{
			get { return s_Skin ?? (s_Skin = new GUISkin()); }
			set { s_Skin = value; }
		}

		public static Color color { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }
		public static bool changed { get; set; }

		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Label(Rect position, Texture image) { }
		public static void Label(Rect position, GUIContent content) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, Texture image) { }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static bool Button(Rect position, Texture image) { return false; }
		public static bool Button(Rect position, GUIContent content) { return false; }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static string TextField(Rect position, string text) { return text; }
		public static string TextField(Rect position, string text, int maxLength) { return text; }
		public static string TextField(Rect position, string text, GUIStyle style) { return text; }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return text; }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			if (func != null) func(id);
			return clientRect;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, text); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) { return Window(id, clientRect, func, (string)null); }

		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }

		public static void BeginGroup(Rect position) { }
		public static void BeginGroup(Rect position, GUIStyle style) { }
		public static void EndGroup() { }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void EndScrollView(bool handleScrollWheel) { }
	}

	public class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static void Box(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return value; }
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return text; }
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return text; }
		public static void Space(float pixels) { }

		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, string text) { }
		public static void BeginArea(Rect screenRect, GUIStyle style) { }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }

		public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
	}

	public sealed class GUILayoutOption
	{
		internal readonly string m_Kind;
		internal readonly float m_Value;
		internal GUILayoutOption(string kind, float value) { m_Kind = kind; m_Value = value; }
	}

	[Serializable]
	public sealed class GUIStyle
	{
		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			if (other == null) return;
			name = other.name;
			font = other.font;
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			richText = other.richText;
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
		}

		public static GUIStyle none { get { return new GUIStyle(); } }

		public string name { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public bool richText { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public TextClipping clipping { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();

		public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
	}

	[Serializable]
	public sealed class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; } = Color.black;
	}

	public sealed class GUISkin : Object
	{
		public Font font { get; set; }
		public GUIStyle box { get; set; } = new GUIStyle { name = "box" };
		public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
		public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
		public GUIStyle toggle { get; set; } = new GUIStyle { name = "toggle" };
		public GUIStyle window { get; set; } = new GUIStyle { name = "window" };
		public GUIStyle scrollView { get; set; } = new GUIStyle { name = "scrollview" };
	}

	public class GUIContent
	{
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public string text { get; set; }
		public Texture image { get; set; }
		public string tooltip { get; set; }
		public static GUIContent none { get { return new GUIContent(""); } }
	}

	// The current GUI event: none arrive here.
	public sealed class Event
	{
		public static Event current { get { return null; } }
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

	public enum TextClipping
	{
		Clip = 1,
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
		public Material material { get; set; }
		public int fontSize { get; set; }
	}
}
