// Stand-in for the Unity engine (UnityEngine.Object): base of every engine object; identity, Unity's
// "destroyed equals null" comparison, Instantiate (clones a GameObject hierarchy with its components),
// Destroy (deferred to the end of the frame), DontDestroyOnLoad and FindObjectsOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceID = 1;
		internal readonly int m_InstanceID;
		internal bool m_Destroyed;
		string m_Name = "";

		public Object()
		{
			m_InstanceID = s_NextInstanceID++;
		}

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID() { return m_InstanceID; }

		public override string ToString()
		{
			return (name ?? "") + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object)) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_InstanceID; }

		static bool IsAlive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null), bNull = ReferenceEquals(b, null);
			if (aNull && bNull) return true;
			if (bNull) return !IsAlive(a);
			if (aNull) return !IsAlive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return IsAlive(o); }

		// Copy of a plain (non-GameObject) object such as a Material or a ScriptableObject.
		internal virtual Object CloneStandalone()
		{
			Object copy = (Object)MemberwiseClone();
			typeof(Object).GetField("m_InstanceID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.SetValue(copy, s_NextInstanceID++);
			return copy;
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsAlive(obj)) return;
			FrameLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsAlive(obj)) return;
			FrameLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null) && target is Component) go = ((Component)target).gameObject;
			if (!IsAlive(go)) return;
			go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in FrameLoop.AllGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { found.Add(go); continue; }
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			return found.ToArray();
		}

	}
}
