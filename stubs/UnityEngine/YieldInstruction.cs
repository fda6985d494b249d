// Stand-in for the Unity engine (YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame,
// WaitForFixedUpdate, AsyncOperation): what a coroutine yields; FrameLoop's Coroutines resume it.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal object m_Waiting;
		internal double m_ResumeTime;
		internal int m_ResumeFrame;
		internal bool m_Done;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// A piece of work that finishes some frames later (a level load, an asset bundle request).
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : m_Progress; } }

		internal void Finish()
		{
			m_Progress = 1f;
			m_IsDone = true;
		}
	}
}
