// Stand-in for NGUI (UIImageButton): a button that swaps its target sprite between a normal and a
// disabled sprite name as it is enabled or disabled.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string disabledSprite;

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
			UpdateImage();
		}
	}

	void UpdateImage()
	{
		if (target == null) return;
		string name = isEnabled ? normalSprite : disabledSprite;
		if (!string.IsNullOrEmpty(name)) target.spriteName = name;
	}
}
