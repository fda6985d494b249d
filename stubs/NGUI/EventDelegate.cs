// Stand-in for NGUI (EventDelegate): a delegate that the inspector can hold, either a callback
// or a target component and the name of one of its methods; Execute runs it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { mTarget = value; mCallback = null; }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { mMethodName = value; mCallback = null; }
	}

	/// <summary>Runs the callback, or the target's method of that name (with no arguments).</summary>
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;

		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (System.Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo mi = t.GetMethod(mMethodName, flags | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (mi != null && mi.ReturnType == typeof(void))
			{
				((Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, mi))();
				return true;
			}
		}
		return false;
	}

	/// <summary>Runs every delegate of the list, in order.</summary>
	static public void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null) del.Execute();
		}
	}
}
