// Stand-in for the Unity engine's player loop. FrameLoop.Run(frames) is the stand-in's own public entry (for
// the program's start and the tests): each frame advances Time by FrameStep (scaled by Time.timeScale), then
// runs FixedUpdate (fixed step Time.fixedDeltaTime), Start (before a script's first update), Update, Invoke,
// coroutines, LateUpdate, end-of-frame coroutines, the deferred Destroy calls and a pending level load.
// Application.Quit ends the run after OnApplicationQuit. The message methods are found by reflection,
// whatever their access level, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameLoop
	{
		// Seconds of game time per frame.
		public static float FrameStep = 1f / 30f;

		// Builds the objects of a scene named by Application.LoadLevel (set by the program's start).
		// With none set, a level load leaves only the objects kept by DontDestroyOnLoad.
		public static Action<string> SceneLoader;

		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> s_PendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static string s_PendingLevel;
		internal static AsyncOperation s_PendingLevelOperation;
		static double s_FixedAccumulator;
		static bool s_HasQuit;

		// True once Application.Quit has been carried out.
		public static bool HasQuit { get { return s_HasQuit; } }

		// Runs frames until Application.Quit is called or maxFrames frames have run; returns the frames run.
		public static int Run(int maxFrames)
		{
			return Run(maxFrames, null);
		}

		// Same, also stopping after the first frame at whose end `until` returns true.
		public static int Run(int maxFrames, Func<bool> until)
		{
			int frames = 0;
			while (frames < maxFrames && !s_HasQuit)
			{
				RunFrame();
				frames++;
				if (until != null && until()) break;
			}
			return frames;
		}

		// Destroys every object and sets time back to zero (a fresh engine for the next run).
		public static void Reset()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_StartQueue.Clear();
			s_PendingDestroy.Clear();
			Coroutines.Clear();
			Invokes.Clear();
			Animations.Clear();
			NavAgents.Clear();
			s_PendingLevel = null;
			s_PendingLevelOperation = null;
			s_FixedAccumulator = 0;
			s_HasQuit = false;
			Application.s_QuitRequested = false;
			Time.s_Time = Time.s_UnscaledTime = Time.s_FixedTime = Time.s_LevelLoadTime = 0;
			Time.s_DeltaTime = Time.s_UnscaledDeltaTime = 0f;
			Time.s_FrameCount = 0;
			Time.timeScale = 1f;
		}

		static void RunFrame()
		{
			WWW.PaceWithNetwork();
			Time.s_FrameCount++;
			float step = FrameStep;
			float delta = Math.Min(step * Time.timeScale, Time.maximumDeltaTime * Math.Max(Time.timeScale, 0f));
			Time.s_UnscaledDeltaTime = step;
			Time.s_UnscaledTime += step;
			Time.s_DeltaTime = delta;
			Time.s_Time += delta;

			s_FixedAccumulator += delta;
			while (s_FixedAccumulator >= Time.fixedDeltaTime)
			{
				s_FixedAccumulator -= Time.fixedDeltaTime;
				Time.s_FixedTime += Time.fixedDeltaTime;
				Time.s_InFixedUpdate = true;
				try
				{
					RunStarts();
					CallAll(Messaging.Kind.FixedUpdate);
					Coroutines.Resume(Coroutines.Phase.FixedUpdate);
				}
				finally { Time.s_InFixedUpdate = false; }
			}

			RunStarts();
			CallAll(Messaging.Kind.Update);
			Invokes.Run();
			Coroutines.Resume(Coroutines.Phase.Update);
			Animations.Advance(Time.deltaTime);
			NavAgents.Step(Time.deltaTime);
			RunStarts();
			CallAll(Messaging.Kind.LateUpdate);
			Coroutines.Resume(Coroutines.Phase.EndOfFrame);
			RunDestroys();
			RunLevelLoad();
			PlayerPrefs.SaveIfChanged();
			if (Application.s_QuitRequested) Quit();
		}

		static void RunStarts()
		{
			while (s_StartQueue.Count > 0)
			{
				MonoBehaviour[] queue = s_StartQueue.ToArray();
				s_StartQueue.Clear();
				foreach (MonoBehaviour mb in queue)
				{
					mb.m_StartQueued = false;
					if (mb.m_Destroyed || mb.m_Started || !mb.m_EnabledCalled) continue;
					mb.m_Started = true;
					object result = Messaging.CallLifecycle(mb, Messaging.Kind.Start);
					IEnumerator routine = result as IEnumerator;
					if (routine != null) Coroutines.Start(mb, routine, "Start");
				}
			}
		}

		static void CallAll(Messaging.Kind kind)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_EnabledCalled && mb.m_Started)
					Messaging.CallLifecycle(mb, kind);
		}

		internal static void Register(GameObject go)
		{
			s_GameObjects.Add(go);
		}

		internal static IEnumerable<GameObject> AllGameObjects()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Destroyed) yield return go;
		}

		internal static void RegisterBehaviour(MonoBehaviour mb)
		{
			s_Behaviours.Add(mb);
		}

		internal static void OnComponentAdded(Component c)
		{
			foreach (RequireComponent req in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && c.m_GameObject.GetComponent(t) == null) c.m_GameObject.AddComponent(t);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			RegisterBehaviour(mb);
			if (c.m_GameObject.activeInHierarchy) Activate(mb, true);
		}

		// Brings the scripts of go and its children in line with their active state: Awake on the first
		// activation, OnEnable/OnDisable on changes; deactivation stops the object's coroutines.
		internal static void RefreshActivation(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				GameObject g = t.m_GameObject;
				bool active = g.activeInHierarchy;
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Destroyed) continue;
					if (!g.activeInHierarchy && active) break;
					Activate(mb, active);
				}
			}
		}

		static void Activate(MonoBehaviour mb, bool active)
		{
			if (active)
			{
				if (!mb.m_Awoken)
				{
					mb.m_Awoken = true;
					Messaging.CallLifecycle(mb, Messaging.Kind.Awake);
					if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
				}
				if (mb.m_Enabled && !mb.m_EnabledCalled) Enable(mb);
			}
			else if (mb.m_EnabledCalled)
			{
				Coroutines.StopAll(mb);
				Disable(mb);
			}
		}

		static void Enable(MonoBehaviour mb)
		{
			mb.m_EnabledCalled = true;
			if (!mb.m_Started && !mb.m_StartQueued)
			{
				mb.m_StartQueued = true;
				s_StartQueue.Add(mb);
			}
			Messaging.CallLifecycle(mb, Messaging.Kind.OnEnable);
		}

		static void Disable(MonoBehaviour mb)
		{
			mb.m_EnabledCalled = false;
			Messaging.CallLifecycle(mb, Messaging.Kind.OnDisable);
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || !mb.m_Awoken || !mb.m_GameObject.activeInHierarchy) return;
			if (mb.m_Enabled && !mb.m_EnabledCalled) Enable(mb);
			else if (!mb.m_Enabled && mb.m_EnabledCalled) Disable(mb);
		}

		internal static void OnParentChanged(Transform t)
		{
			if (t.m_GameObject != null) RefreshActivation(t.m_GameObject);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_PendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, delay)));
		}

		static void RunDestroys()
		{
			for (int i = 0; i < s_PendingDestroy.Count; )
			{
				KeyValuePair<Object, double> entry = s_PendingDestroy[i];
				if (entry.Value <= Time.s_Time)
				{
					s_PendingDestroy.RemoveAt(i);
					if (!entry.Key.m_Destroyed) DestroyNow(entry.Key);
				}
				else i++;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<Transform> all = new List<Transform>(go.transform.SelfAndDescendants());
				foreach (Transform t in all)
					foreach (Component c in t.m_GameObject.m_Components.ToArray())
						DestroyComponent(c);
				Transform root = go.transform;
				if (root.m_Parent != null) root.m_Parent.m_Children.Remove(root);
				root.m_Parent = null;
				foreach (Transform t in all)
				{
					t.m_GameObject.m_Destroyed = true;
					s_GameObjects.Remove(t.m_GameObject);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Can't destroy Transform component of '" + comp.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
					return;
				}
				DestroyComponent(comp);
				comp.m_GameObject.m_Components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Coroutines.StopAll(mb);
				Invokes.Cancel(mb, null);
				if (mb.m_EnabledCalled) Disable(mb);
				if (mb.m_Awoken) Messaging.CallLifecycle(mb, Messaging.Kind.OnDestroy);
				s_Behaviours.Remove(mb);
			}
			c.m_Destroyed = true;
		}

		static void RunLevelLoad()
		{
			string level = s_PendingLevel;
			if (level == null) return;
			s_PendingLevel = null;
			AsyncOperation op = s_PendingLevelOperation;
			s_PendingLevelOperation = null;
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_DontDestroyOnLoad)
					DestroyNow(go);
			Application.s_LoadedLevelName = level;
			Time.s_LevelLoadTime = Time.s_Time;
			if (SceneLoader != null)
			{
				try { SceneLoader(level); }
				catch (Exception e) { Debug.LogException(e); }
			}
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_EnabledCalled)
					Messaging.Send(mb, "OnLevelWasLoaded", Application.loadedLevel);
			if (op != null) op.Finish();
		}

		static void Quit()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken)
					Messaging.CallLifecycle(mb, Messaging.Kind.OnApplicationQuit);
			foreach (GameObject go in s_GameObjects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
			PlayerPrefs.Save();
			s_HasQuit = true;
		}

		static readonly Dictionary<string, Type> s_TypeByName = new Dictionary<string, Type>();

		// The Component class of this name in the loaded assemblies (for AddComponent(string)).
		internal static Type FindComponentType(string className)
		{
			Type found;
			if (s_TypeByName.TryGetValue(className, out found)) return found;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t))
					{
						found = t;
						break;
					}
				if (found != null) break;
			}
			if (found != null) s_TypeByName[className] = found;
			return found;
		}
	}
}
