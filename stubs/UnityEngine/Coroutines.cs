// Stand-in for the Unity engine's coroutine scheduler: runs a coroutine to its first yield at once, then
// resumes it from FrameLoop after what it yielded: null (next frame), WaitForSeconds (game time),
// WaitForFixedUpdate, WaitForEndOfFrame, WWW and AsyncOperation (when done), a Coroutine or an
// IEnumerator (when that one has finished).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Coroutines
	{
		internal enum Phase { FixedUpdate, Update, EndOfFrame }

		static readonly List<Coroutine> s_Running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_MethodName = methodName;
			s_Running.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			bool more;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more || co.m_Done)
			{
				Completed(co);
				return;
			}
			Wait(co, co.m_Routine.Current);
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Running.Remove(co);
		}

		// A coroutine that ran to its end resumes the one that yielded it at once.
		static void Completed(Coroutine co)
		{
			Finish(co);
			foreach (Coroutine parent in s_Running.ToArray())
				if (parent.m_Waiting == co && !parent.m_Done && !parent.m_Owner.m_Destroyed) Step(parent);
		}

		static void Wait(Coroutine co, object yielded)
		{
			co.m_ResumeFrame = Time.s_FrameCount + 1;
			IEnumerator nested = yielded as IEnumerator;
			if (nested != null)
			{
				Coroutine child = Start(co.m_Owner, nested, null);
				yielded = child;
			}
			co.m_Waiting = yielded;
			WaitForSeconds seconds = yielded as WaitForSeconds;
			if (seconds != null) co.m_ResumeTime = Time.s_Time + seconds.m_Seconds;
		}

		static bool Ready(Coroutine co, Phase phase)
		{
			object w = co.m_Waiting;
			if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (w is WaitForFixedUpdate) return phase == Phase.FixedUpdate;
			if (phase != Phase.Update) return false;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WaitForSeconds) return Time.s_Time >= co.m_ResumeTime && Time.s_FrameCount >= co.m_ResumeFrame;
			return Time.s_FrameCount >= co.m_ResumeFrame;
		}

		internal static void Resume(Phase phase)
		{
			foreach (Coroutine co in s_Running.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed) { Finish(co); continue; }
				if (Ready(co, phase)) Step(co);
			}
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in s_Running.ToArray())
				if (co.m_Owner == owner && co.m_MethodName == methodName) Finish(co);
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Running.ToArray())
				if (co.m_Owner == owner) Finish(co);
		}

		internal static void Clear() { s_Running.Clear(); }
	}

	// Stand-in for the Unity engine's Invoke/InvokeRepeating timers (game time, run after Update).
	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour owner;
			public string method;
			public double time;
			public float repeat;
		}

		static readonly List<Entry> s_Entries = new List<Entry>();

		internal static void Add(MonoBehaviour owner, string method, float time, float repeat)
		{
			s_Entries.Add(new Entry { owner = owner, method = method, time = Time.s_Time + Math.Max(0f, time), repeat = repeat });
		}

		internal static void Cancel(MonoBehaviour owner, string method)
		{
			s_Entries.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Entries.Exists(e => e.owner == (object)owner && (method == null || e.method == method));
		}

		internal static void Run()
		{
			foreach (Entry e in s_Entries.ToArray())
			{
				if (!s_Entries.Contains(e)) continue;
				if (e.owner.m_Destroyed) { s_Entries.Remove(e); continue; }
				if (e.time > Time.s_Time) continue;
				if (e.repeat > 0f) e.time += e.repeat;
				else s_Entries.Remove(e);
				System.Reflection.MethodInfo m = null;
				foreach (System.Reflection.MethodInfo candidate in Messaging.FindMethods(e.owner.GetType(), e.method))
					if (candidate.GetParameters().Length == 0) { m = candidate; break; }
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
					continue;
				}
				Messaging.Call(e.owner, m, null);
			}
		}

		internal static void Clear() { s_Entries.Clear(); }
	}
}
