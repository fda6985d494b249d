// Stand-in for the Unity engine's audio (AudioSource, AudioClip, AudioListener): no sound device; a source
// keeps its clip and settings and reports playing until the clip's length has passed in game time.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; set; }
		public int channels { get; set; } = 1;
	}

	public sealed class AudioSource : Behaviour
	{
		double m_EndTime = double.NegativeInfinity;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float time { get; set; }

		public bool isPlaying
		{
			get { return clip != null && (loop ? m_EndTime == double.PositiveInfinity : Time.s_Time < m_EndTime); }
		}

		public void Play()
		{
			if (clip == null) return;
			m_EndTime = loop ? double.PositiveInfinity : Time.s_Time + clip.length / Mathf.Max(0.01f, Mathf.Abs(pitch));
		}

		public void Stop() { m_EndTime = double.NegativeInfinity; }
		public void Pause() { m_EndTime = double.NegativeInfinity; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
