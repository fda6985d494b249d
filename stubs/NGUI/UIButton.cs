// Stand-in for NGUI (UIButton): a clickable button. Its onClick delegates run when it is clicked
// (an "OnClick" message, see UICamera) while enabled; it tints its target widget with the colour
// of its state.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>The object whose widget gets the state colours (this object when left empty).</summary>
	public GameObject tweenTarget;

	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	Color mDefaultColor;
	bool mDefaultKnown = false;

	UIWidget targetWidget
	{
		get
		{
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			return go.GetComponent<UIWidget>();
		}
	}

	/// <summary>The colour of the normal state; the target widget's own colour until set.</summary>
	public Color defaultColor
	{
		get
		{
			if (!mDefaultKnown)
			{
				UIWidget w = targetWidget;
				mDefaultColor = w != null ? w.color : Color.white;
				mDefaultKnown = true;
			}
			return mDefaultColor;
		}
		set
		{
			mDefaultColor = value;
			mDefaultKnown = true;
		}
	}

	/// <summary>Whether the button takes clicks: its collider (or, without one, the component) is enabled.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = collider;
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = collider;
			if (col != null) col.enabled = value;
			else enabled = value;
			UpdateColor(value, false);
		}
	}

	/// <summary>Gives the target widget the normal or the disabled colour.</summary>
	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		Color c = shouldBeEnabled ? defaultColor : disabledColor;
		UIWidget w = targetWidget;
		if (w != null) w.color = c;
	}

	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
