// Stand-in for NGUI (UIPanel): the panel that would batch and clip its widgets. Nothing is drawn,
// so it keeps its alpha and its clipping rectangle (centre x, y and size z, w in its own space).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	float mAlpha = 1f;
	int mDepth = 0;
	Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	/// <summary>The panel's draw order among panels; kept, since nothing is drawn.</summary>
	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	/// <summary>Rebuilds the panel's geometry; without drawing there is nothing to rebuild.</summary>
	public void Refresh()
	{
	}
}
