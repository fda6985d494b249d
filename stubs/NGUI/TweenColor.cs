// Stand-in for NGUI (TweenColor): tweens the colour of the object's widget from `from` to `to`.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, factor);
	}
}
