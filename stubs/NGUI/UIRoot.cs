// Stand-in for NGUI (UIRoot): the root of a UI hierarchy. It keeps its scaling style and manual
// height and tells the height the UI is laid out for and the size of one screen pixel in it.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling
	{
		PixelPerfect,
		FixedSize,
		FixedSizeOnMobiles,
	}

	public Scaling scalingStyle = Scaling.PixelPerfect;

	public int manualHeight = 720;

	/// <summary>The height of the UI in virtual pixels: the screen's, or manualHeight when fixed.</summary>
	public int activeHeight
	{
		get { return scalingStyle == Scaling.PixelPerfect ? Mathf.Max(2, Screen.height) : manualHeight; }
	}

	/// <summary>How many virtual pixels one screen pixel covers.</summary>
	public float pixelSizeAdjustment
	{
		get { return (float)activeHeight / Mathf.Max(1, Screen.height); }
	}
}
