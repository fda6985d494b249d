// Stand-in for NGUI (UIWidget): the base of every NGUI widget. It keeps its colour, alpha, depth,
// size and pivot without drawing anything; its corners follow from its size and pivot.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	Color mColor = Color.white;
	Pivot mPivot = Pivot.Center;
	int mWidth = 100;
	int mHeight = 100;
	int mDepth = 0;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value < 2 ? 2 : value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value < 2 ? 2 : value; }
	}

	/// <summary>Where the pivot sits inside the widget: (0,0) bottom-left, (1,1) top-right.</summary>
	Vector2 pivotOffset
	{
		get
		{
			float x = 0.5f, y = 0.5f;
			switch (mPivot)
			{
				case Pivot.TopLeft: case Pivot.Left: case Pivot.BottomLeft: x = 0f; break;
				case Pivot.TopRight: case Pivot.Right: case Pivot.BottomRight: x = 1f; break;
			}
			switch (mPivot)
			{
				case Pivot.TopLeft: case Pivot.Top: case Pivot.TopRight: y = 1f; break;
				case Pivot.BottomLeft: case Pivot.Bottom: case Pivot.BottomRight: y = 0f; break;
			}
			return new Vector2(x, y);
		}
	}

	/// <summary>Corners in the widget's own space: bottom-left, top-left, top-right, bottom-right.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth;
			float y0 = -po.y * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			return new Vector3[]
			{
				new Vector3(x0, y0, 0f),
				new Vector3(x0, y1, 0f),
				new Vector3(x1, y1, 0f),
				new Vector3(x1, y0, 0f),
			};
		}
	}

	/// <summary>The same corners in world space.</summary>
	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] corners = localCorners;
			Transform t = transform;
			for (int i = 0; i < corners.Length; ++i)
				corners[i] = t.TransformPoint(corners[i]);
			return corners;
		}
	}

	/// <summary>Snaps the widget's position to whole pixels.</summary>
	public virtual void MakePixelPerfect()
	{
		Transform t = transform;
		Vector3 pos = t.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		t.localPosition = pos;
	}
}
