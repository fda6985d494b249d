// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): the scripts' base class; its message methods
// (Awake, Start, Update, ...) are found by reflection and called by FrameLoop; coroutines and Invoke.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Life-cycle state kept by FrameLoop.
		internal bool m_Awoken;
		internal bool m_EnabledCalled;
		internal bool m_Started;
		internal bool m_StartQueued;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			System.Reflection.MethodInfo m = Messaging.FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = m.Invoke(this, args) as IEnumerator;
			if (routine == null) return null;
			return Coroutines.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { Coroutines.Stop(this, methodName); }

		public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Invokes.Cancel(this, null); }
		public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }
		public bool IsInvoking(string methodName) { return Invokes.IsInvoking(this, methodName); }
	}
}
