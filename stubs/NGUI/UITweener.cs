// Stand-in for NGUI (UITweener): the base of the tweens. In the frame loop it moves its factor
// from 0 to 1 (or back, when played in reverse) over duration seconds after delay, has the tween
// apply the value, and on arrival turns itself off, runs onFinished and sends callWhenFinished to
// eventReceiver.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	/// <summary>Object that gets callWhenFinished when the tween ends.</summary>
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted = false;
	float mDelayLeft = 0f;
	float mFactor = 0f;
	float mDirection = 1f;

	/// <summary>Applies the value for factor (0: from, 1: to).</summary>
	abstract protected void OnUpdate(float factor, bool isFinished);

	void Update()
	{
		float delta = Time.deltaTime;

		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		float step = duration > 0f ? delta / duration : 1f;
		mFactor += mDirection * step;

		if ((mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	/// <summary>Plays the tween forward (from -> to) or in reverse (to -> from) from where it is.</summary>
	public void Play(bool forward = true)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	/// <summary>Goes back to the start of the current direction and applies that value.</summary>
	public void Reset()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	/// <summary>Gets (or adds) a tween of type T on the object and starts it forward from the beginning.</summary>
	static public T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.enabled = true;
		return comp;
	}
}
