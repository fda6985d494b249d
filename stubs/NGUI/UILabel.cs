// Stand-in for NGUI (UILabel): a text widget. It keeps its text, fonts, effect style and spacing
// without rendering glyphs; with autoResizeBoxCollider its BoxCollider follows the widget's size.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (autoResizeBoxCollider) ResizeCollider();
		}
	}

	public UIFont bitmapFont;

	public Font trueTypeFont;

	public Effect effectStyle = Effect.None;

	/// <summary>Extra horizontal space between characters, in pixels.</summary>
	public int spacingX = 0;

	public bool autoResizeBoxCollider = false;

	/// <summary>Fits the BoxCollider on this object (if any) to the label's corners.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector3[] c = localCorners;
		box.center = new Vector3((c[0].x + c[2].x) * 0.5f, (c[0].y + c[2].y) * 0.5f, box.center.z);
		box.size = new Vector3(c[2].x - c[0].x, c[2].y - c[0].y, box.size.z);
	}
}
