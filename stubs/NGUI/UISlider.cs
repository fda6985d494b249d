// Stand-in for NGUI (UISlider): a slider without dragging. It keeps its value in 0..1 (snapped to
// numberOfSteps when there are steps), runs onChange when the value changes, and can place its thumb
// along the width of the widget it sits on.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public Transform thumb;

	/// <summary>How many positions the slider snaps to (0 or 1: any value).</summary>
	public int numberOfSteps = 0;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Snap(value);
			if (v == mValue) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}

	float Snap(float v)
	{
		v = Mathf.Clamp01(v);
		if (numberOfSteps > 1)
			v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
		return v;
	}

	/// <summary>Puts the thumb where value v lies along the slider, without touching the value.</summary>
	public void ForceMoveThumByValue(float v)
	{
		if (thumb == null) return;
		UIWidget bar = GetComponent<UIWidget>();
		if (bar == null) return;
		Vector3[] c = bar.localCorners;
		Vector3 pos = thumb.localPosition;
		pos.x = Mathf.Lerp(c[0].x, c[2].x, Snap(v));
		thumb.localPosition = pos;
	}
}
