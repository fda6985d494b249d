// Stand-in for the Unity engine's script messaging: finds a script's message methods (Awake, Update, ...,
// or any SendMessage name) by reflection, whatever their access level, through the script's base classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messaging
	{
		internal enum Kind { Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit, Count }

		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, MethodInfo[]> s_Lifecycle = new Dictionary<Type, MethodInfo[]>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_ByName = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// All instance methods of this name, from the most derived class down to (not including) MonoBehaviour.
		internal static MethodInfo[] FindMethods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_ByName.TryGetValue(type, out byName)) s_ByName[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && !m.IsGenericMethodDefinition && !list.Exists(x => SameSignature(x, m)))
						list.Add(m);
			found = list.ToArray();
			byName[name] = found;
			return found;
		}

		static bool SameSignature(MethodInfo a, MethodInfo b)
		{
			ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
			if (pa.Length != pb.Length) return false;
			for (int i = 0; i < pa.Length; i++) if (pa[i].ParameterType != pb[i].ParameterType) return false;
			return true;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo[] all = FindMethods(type, name);
			return all.Length > 0 ? all[0] : null;
		}

		static MethodInfo Lifecycle(Type type, Kind kind)
		{
			MethodInfo[] table;
			if (!s_Lifecycle.TryGetValue(type, out table))
			{
				table = new MethodInfo[(int)Kind.Count];
				for (int i = 0; i < table.Length; i++)
					foreach (MethodInfo m in FindMethods(type, ((Kind)i).ToString()))
						if (m.GetParameters().Length == 0) { table[i] = m; break; }
				s_Lifecycle[type] = table;
			}
			return table[(int)kind];
		}

		// Calls a life-cycle method if the script has one; an exception is logged, as Unity does, and the
		// loop goes on. Returns what the method returned (Start may be a coroutine).
		internal static object CallLifecycle(MonoBehaviour mb, Kind kind)
		{
			MethodInfo m = Lifecycle(mb.GetType(), kind);
			if (m == null) return null;
			return Call(mb, m, null);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogError("Failed to call function " + m.Name + " of class " + m.DeclaringType.Name + ": " + e.Message);
			}
			return null;
		}

		// Calls the method `name` on one script: with the value when it takes one parameter; a method that
		// returns IEnumerator is started as a coroutine. Returns whether the script has such a method.
		internal static bool Send(MonoBehaviour mb, string name, object value)
		{
			MethodInfo[] methods = FindMethods(mb.GetType(), name);
			if (methods.Length == 0) return false;
			MethodInfo chosen = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType || Nullable.GetUnderlyingType(ps[0].ParameterType) != null : ps[0].ParameterType.IsInstanceOfType(value)))
				{ chosen = m; break; }
			}
			if (chosen == null)
				foreach (MethodInfo m in methods)
					if (m.GetParameters().Length == 0) { chosen = m; break; }
			if (chosen == null) chosen = methods[0];
			ParameterInfo[] parameters = chosen.GetParameters();
			object[] args = null;
			if (parameters.Length > 0)
			{
				args = new object[parameters.Length];
				for (int i = 0; i < args.Length; i++)
				{
					Type pt = parameters[i].ParameterType;
					args[i] = i == 0 && value != null ? value : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
				}
			}
			object result = Call(mb, chosen, args);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && mb.m_GameObject.activeInHierarchy) Coroutines.Start(mb, routine, name);
			return true;
		}

		internal static bool Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_Destroyed) received |= Send(mb, name, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
			return received;
		}
	}
}
