// Stand-in for NGUI (TweenFillAmount): tweens the fill amount of the object's sprite from `from`
// to `to`.
using UnityEngine;

public class TweenFillAmount : UITweener
{
	public float from = 1f;
	public float to = 1f;

	/// <summary>The fill amount of the sprite on this object (1 when there is none).</summary>
	public float FillAmount
	{
		get
		{
			UISprite sp = GetComponent<UISprite>();
			return sp != null ? sp.fillAmount : 1f;
		}
		set
		{
			UISprite sp = GetComponent<UISprite>();
			if (sp != null) sp.fillAmount = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		FillAmount = Mathf.Lerp(from, to, factor);
	}
}
