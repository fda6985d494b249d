// Stand-in for the Unity engine's Instantiate: copies a GameObject with its children and components; the
// serialized fields of each component (public, or [SerializeField]; not [NonSerialized]) are copied, with
// references to objects inside the copied hierarchy pointed at their copies; then the copy is activated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

// [Serializable] and [NonSerialized] are what Unity reads too (SYSLIB0050 marks them for formatters only).
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null) return original.CloneStandalone();
			GameObject source = go ?? comp.m_GameObject;

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CopyStructure(source, map, pairs);
			copy.name = source.name + "(Clone)";
			Transform t = copy.transform;
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;

			foreach (KeyValuePair<Component, Component> pair in pairs)
				if (!(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map, 0);

			FrameLoop.RefreshActivation(copy);
			return go != null ? (Object)copy : map[comp];
		}

		static GameObject CopyStructure(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, true);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.isStatic = src.isStatic;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = dst;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed) continue;
				Component n;
				Transform st = c as Transform;
				if (st != null)
				{
					Transform nt = new Transform();
					nt.localPosition = st.localPosition;
					nt.localRotation = st.localRotation;
					nt.localScale = st.localScale;
					n = nt;
				}
				else
				{
					n = (Component)Activator.CreateInstance(c.GetType(), true);
					Behaviour sb = c as Behaviour;
					if (sb != null) ((Behaviour)n).m_Enabled = sb.m_Enabled;
				}
				n.m_GameObject = dst;
				dst.m_Components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
				MonoBehaviour mb = n as MonoBehaviour;
				if (mb != null) FrameLoop.RegisterBehaviour(mb);
			}
			foreach (Transform child in src.transform.m_Children)
			{
				if (child.m_GameObject.m_Destroyed) continue;
				GameObject c = CopyStructure(child.m_GameObject, map, pairs);
				c.transform.m_Parent = dst.transform;
				dst.transform.m_Children.Add(c.transform);
			}
			return dst;
		}

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

		static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
				&& t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null) continue;
					if (!IsSerializable(f.FieldType)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
				}
			}
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
			if (typeof(Object).IsAssignableFrom(t) || IsEngineType(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsSerializable;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null) return null;
			Object uo = value as Object;
			if (uo != null)
			{
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return value;
			if (depth >= 7) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
				return list;
			}
			if (t.IsValueType && IsEngineType(t)) return value;
			if (!IsSerializable(t)) return value;
			object result;
			if (t.IsValueType) result = RuntimeHelpers.GetUninitializedObject(t);
			else if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				result = Activator.CreateInstance(t, true);
			else result = RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(value, result, t, map, depth + 1);
			return result;
		}
	}
}
