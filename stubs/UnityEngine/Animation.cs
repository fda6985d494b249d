// Stand-in for the Unity engine's legacy animation (Animation, AnimationState, AnimationClip, AnimationCurve,
// WrapMode): nothing is skinned; the component keeps its clips and states, records what plays, and advances
// each playing state's time every frame, stopping a Once/Default clip at its length.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animation : Behaviour, IEnumerable
	{
		internal readonly List<AnimationState> m_States = new List<AnimationState>();

		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }

		// The names of the clips played, in order (what a device would have shown).
		public readonly List<string> playedClips = new List<string>();

		public AnimationState this[string name]
		{
			get { return m_States.Find(s => s.name == name); }
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s == null ? null : s.clip;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			RemoveClip(newName);
			m_States.Add(new AnimationState(this, clip, newName));
		}


		public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }

		public bool isPlaying { get { return m_States.Exists(s => s.enabled); } }

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in m_States)
				if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.Stop();
			state.Start(1f);
			playedClips.Add(animation);
			Animations.Track(this);
			return true;
		}

		public void CrossFade(string animation) { Play(animation, PlayMode.StopSameLayer); }
		public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }

		public void Stop() { foreach (AnimationState s in m_States) s.Stop(); }

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) s.Stop();
		}

		public void Rewind(string name)
		{
			AnimationState s = this[name];
			if (s != null) s.time = 0f;
		}

		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

		// Advances the playing states by the frame's time.
		internal void Advance(float dt)
		{
			foreach (AnimationState s in m_States.ToArray())
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode == WrapMode.Default ? (wrapMode == WrapMode.Default ? s.clip.wrapMode : wrapMode) : s.wrapMode;
				if ((mode == WrapMode.Once || mode == WrapMode.Default) && s.length > 0f && s.time >= s.length) s.Stop();
			}
		}
	}

	// Advances the Animation components that play (called by FrameLoop after Update).
	internal static class Animations
	{
		static readonly List<Animation> s_Playing = new List<Animation>();

		internal static void Track(Animation a)
		{
			if (!s_Playing.Contains(a)) s_Playing.Add(a);
		}

		internal static void Advance(float dt)
		{
			foreach (Animation a in s_Playing.ToArray())
			{
				if (a.m_Destroyed) { s_Playing.Remove(a); continue; }
				if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
				a.Advance(dt);
				if (!a.isPlaying) s_Playing.Remove(a);
			}
		}

		internal static void Clear() { s_Playing.Clear(); }
	}

	public sealed class AnimationState
	{
		readonly Animation m_Animation;

		internal AnimationState(Animation animation, AnimationClip clip, string name)
		{
			m_Animation = animation;
			this.clip = clip;
			this.name = name;
			wrapMode = clip.wrapMode;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
		public WrapMode wrapMode { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public int layer { get; set; }
		public float length { get { return clip.length; } }

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal void Start(float targetWeight)
		{
			enabled = true;
			weight = targetWeight;
			time = speed < 0f ? length : 0f;
		}

		internal void Stop()
		{
			enabled = false;
			weight = 0f;
			time = 0f;
		}
	}

	public sealed class AnimationClip : Object
	{
		readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

		public AnimationClip() { }

		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }

		public void SampleAnimation(GameObject go, float time) { }
	}

	public sealed class AnimationEvent
	{
	}

	[Serializable]
	public sealed class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve() { keys = new Keyframe[0]; }

		public int length { get { return keys.Length; } }
		public Keyframe this[int index] { get { return keys[index]; } }

		// Evaluates the curve (Hermite between keys with their tangents; clamped at the ends).
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			Keyframe last = keys[keys.Length - 1];
			if (time >= last.time) return last.value;
			for (int i = 0; i < keys.Length - 1; i++)
			{
				Keyframe a = keys[i], b = keys[i + 1];
				if (time > b.time) continue;
				float dt = b.time - a.time;
				if (dt <= 0f) return b.value;
				float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
				float m0 = a.outTangent * dt, m1 = b.inTangent * dt;
				if (float.IsInfinity(m0) || float.IsInfinity(m1)) return a.value;
				return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * m0 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * m1;
			}
			return last.value;
		}
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4,
	}
}
