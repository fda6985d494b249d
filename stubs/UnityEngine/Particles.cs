// Stand-in for the Unity engine's particles (ParticleSystem, and the legacy ParticleEmitter,
// ParticleRenderer): no particles are simulated; play state and settings are kept.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_Paused;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public float time { get; set; }
		public Color startColor { get; set; } = Color.white;
		public bool enableEmission { get; set; } = true;
		public int particleCount { get { return 0; } }

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			m_Playing = true;
			m_Paused = false;
			if (withChildren) foreach (ParticleSystem p in Children()) { p.m_Playing = true; p.m_Paused = false; }
		}
		public void Simulate(float t) { time += t; }
		public bool IsAlive(bool withChildren) { return isPlaying; }

		ParticleSystem[] Children()
		{
			return GetComponentsInChildren<ParticleSystem>(true);
		}
	}

	public class ParticleEmitter : Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool emit { get; set; } = true;
		public int particleCount { get { return 0; } }
		public void Simulate(float deltaTime) { }
	}

	public class ParticleRenderer : Renderer
	{
	}
}
