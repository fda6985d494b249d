// Stand-in for NGUI (TweenPosition): tweens the object's local position from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}

	/// <summary>Tweens the object from where it is to pos over duration seconds.</summary>
	static public TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		if (duration <= 0f)
		{
			comp.OnUpdate(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
