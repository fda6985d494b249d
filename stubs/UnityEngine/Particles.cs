// Stand-in for the Unity engine's particles (ParticleSystem, and the legacy ParticleEmitter,
// ParticleRenderer, ParticleAnimator): no particles are simulated; play state and settings are kept.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_Paused;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing; } }
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float duration { get; set; } = 5f;
		public float time { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public float startDelay { get; set; }
		public float startSpeed { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public float startLifetime { get; set; } = 5f;
		public Color startColor { get; set; } = Color.white;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public int particleCount { get { return 0; } }
		public int maxParticles { get; set; } = 1000;

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			m_Playing = true;
			m_Paused = false;
			if (withChildren) foreach (ParticleSystem p in Children()) { p.m_Playing = true; p.m_Paused = false; }
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			m_Playing = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.m_Playing = false;
		}

		public void Pause() { Pause(true); }

		public void Pause(bool withChildren)
		{
			m_Paused = true;
			if (withChildren) foreach (ParticleSystem p in Children()) p.m_Paused = true;
		}

		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { time += t; }
		public void Emit(int count) { }
		public bool IsAlive() { return isPlaying; }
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
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
		public float minEnergy { get; set; } = 3f;
		public float maxEnergy { get; set; } = 3f;
		public float minEmission { get; set; } = 50f;
		public float maxEmission { get; set; } = 50f;
		public Vector3 worldVelocity { get; set; }
		public Vector3 localVelocity { get; set; }
		public bool useWorldSpace { get; set; }
		public int particleCount { get { return 0; } }

		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
		public void Simulate(float deltaTime) { }
	}

	public class ParticleRenderer : Renderer
	{
		public float lengthScale { get; set; }
		public float velocityScale { get; set; }
		public float maxParticleSize { get; set; } = 0.25f;
	}

	public sealed class ParticleAnimator : Component
	{
		public bool autodestruct { get; set; }
		public bool doesAnimateColor { get; set; }
	}
}
