// Stand-in for the Unity engine (UnityEngine.GameObject): holds a Transform and components; active state,
// tags, AddComponent/GetComponent*, Find/FindWithTag, SendMessage/BroadcastMessage by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroyOnLoad;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, null) { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Transform t = new Transform();
			t.m_GameObject = this;
			m_Components.Add(t);
			FrameLoop.Register(this);
			if (components != null)
				foreach (Type type in components) AddComponent(type);
		}

		// Used by Instantiate: a GameObject whose Transform is added by the cloner.
		internal GameObject(string name, bool withoutTransform)
		{
			this.name = name;
			FrameLoop.Register(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }

		public GameObject gameObject { get { return this; } }

		public int layer { get; set; }

		public bool isStatic { get; set; }

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public bool CompareTag(string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			FrameLoop.RefreshActivation(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return transform;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			FrameLoop.OnComponentAdded(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			Type type = FrameLoop.FindComponentType(className);
			if (type == null)
			{
				Debug.LogError("Can't add component because class '" + className + "' doesn't exist!");
				return null;
			}
			return AddComponent(type);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return ConvertAll<T>(ComponentsInChildren(typeof(T), true, false));
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			Component[] found = ComponentsInChildren(typeof(T), false, true);
			return found.Length > 0 ? (T)found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return ConvertAll<T>(ComponentsInChildren(typeof(T), false, true));
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return ConvertAll<T>(ComponentsInChildren(typeof(T), includeInactive, true));
		}

		// The components of a type on this object (and its children, active ones unless includeInactive).
		internal Component[] ComponentsInChildren(Type type, bool includeInactive, bool children)
		{
			List<Component> list = new List<Component>();
			foreach (Transform t in children ? transform.SelfAndDescendants() : new[] { transform })
			{
				if (children && !includeInactive && !t.m_GameObject.activeInHierarchy) continue;
				foreach (Component c in t.m_GameObject.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}

		static T[] ConvertAll<T>(Component[] list) where T : Component
		{
			T[] result = new T[list.Length];
			for (int i = 0; i < list.Length; i++) result[i] = (T)list[i];
			return result;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Messaging.Send(this, methodName, value, options);
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Transform t in transform.SelfAndDescendants())
				if (t.m_GameObject.activeInHierarchy)
					received |= Messaging.Send(t.m_GameObject, methodName, parameter, SendMessageOptions.DontRequireReceiver);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		// Finds an active GameObject by name, or by a path "a/b/c" from a root.
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name[0] == '/';
			string path = rooted ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			foreach (GameObject go in FrameLoop.AllGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (slash < 0)
				{
					if (go.name == path && (!rooted || go.transform.m_Parent == null)) return go;
				}
				else if (go.name == path.Substring(0, slash) && (!rooted || go.transform.m_Parent == null))
				{
					Transform found = go.transform.Find(path.Substring(slash + 1));
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in FrameLoop.AllGameObjects())
				if (go.activeInHierarchy && go.m_Tag == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in FrameLoop.AllGameObjects())
				if (go.activeInHierarchy && go.m_Tag == tag) list.Add(go);
			return list.ToArray();
		}

		// Poses the object as the clip would at the time: no clip data is held here, so nothing moves.
		public void SampleAnimation(AnimationClip clip, float time)
		{
			if (clip != null) clip.SampleAnimation(this, time);
		}

		// Shortcut properties of Unity 4.x.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}
}
