// Stand-in for NGUI (UIScrollBar): a scroll bar that keeps its value in 0..1; the scroll view it
// belongs to sets it (UIScrollView.UpdateScrollbars).
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	float mValue = 0f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
