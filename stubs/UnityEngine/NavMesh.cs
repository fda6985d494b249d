// Stand-in for the Unity engine's navigation (NavMesh, NavMeshAgent, NavMeshHit, NavMeshObstacle; root
// namespace as in Unity 4/5.4): there is no baked navigation mesh here, so a sample finds no point; an agent
// walks straight at its speed toward its destination each frame.
namespace UnityEngine
{
	public sealed class NavMesh
	{

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition, distance = float.PositiveInfinity };
			return false;
		}

		public static int GetNavMeshLayerFromName(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "Not Walkable": return 1;
				case "Jump": return 2;
				default: return -1;
			}
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public float distance { get; set; }
	}

	public sealed class NavMeshAgent : Behaviour
	{
		Vector3 m_Destination;
		bool m_HasPath;
		bool m_Stopped;

		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public int walkableMask { get; set; } = -1;

		public Vector3 destination
		{
			get { return m_Destination; }
			set { SetDestination(value); }
		}

		// The path is worked out at once when the destination is set, so it is never pending.
		public bool pathPending { get { return false; } }

		public float remainingDistance { get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; } }

		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			m_HasPath = true;
			m_Stopped = false;
			NavAgents.Track(this);
			return true;
		}

		public void Stop() { m_Stopped = true; }
		public void Stop(bool stopUpdates) { Stop(); }
		public void Resume() { m_Stopped = false; }
		public void ResetPath() { m_HasPath = false; }

		// The nearest edge of the navigation mesh: with no mesh here the agent is on none, so false.
		public bool FindClosestEdge(out NavMeshHit hit)
		{
			hit = new NavMeshHit { position = transform.position, distance = float.PositiveInfinity };
			return false;
		}

		public void Move(Vector3 offset) { transform.position += offset; }

		internal void Step(float dt)
		{
			if (!m_HasPath || m_Stopped || !enabled || !gameObject.activeInHierarchy) return;
			Vector3 pos = transform.position;
			if ((m_Destination - pos).magnitude <= 1e-4f) return;
			Vector3 step = Vector3.MoveTowards(pos, m_Destination, speed * dt) - pos;
			transform.position = pos + step;
			if (step.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(new Vector3(step.x, 0f, step.z).sqrMagnitude > 1e-8f ? new Vector3(step.x, 0f, step.z) : step);
		}
	}

	// Moves the agents that have a path (called by FrameLoop after Update).
	internal static class NavAgents
	{
		static readonly System.Collections.Generic.List<NavMeshAgent> s_Agents = new System.Collections.Generic.List<NavMeshAgent>();

		internal static void Track(NavMeshAgent a) { if (!s_Agents.Contains(a)) s_Agents.Add(a); }

		internal static void Step(float dt)
		{
			foreach (NavMeshAgent a in s_Agents.ToArray())
			{
				if (a.m_Destroyed) { s_Agents.Remove(a); continue; }
				a.Step(dt);
			}
		}

		internal static void Clear() { s_Agents.Clear(); }
	}

	public sealed class NavMeshObstacle : Behaviour
	{
	}
}
