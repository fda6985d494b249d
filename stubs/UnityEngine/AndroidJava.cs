// Stand-in for the Unity engine's Android bridge (AndroidJavaObject, AndroidJavaClass): there is no Java VM
// or device here. Calls and field reads give the type's default; a Java object asked for comes back as an
// empty stand-in object, so the callers' chains run on to their defaults.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string m_ClassName;

		public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

		internal static T Default<T>()
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
			if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass("java.lang.Class");
			return default(T);
		}

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Default<T>(); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return Default<T>(); }
		public T Get<T>(string fieldName) { return Default<T>(); }
		public T GetStatic<T>(string fieldName) { return Default<T>(); }

		public void Dispose() { }

		public override string ToString() { return m_ClassName; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
