// Stand-in for the Unity engine (UnityEngine.Transform): a real hierarchy (parent, ordered children, Find by
// path) with local position/rotation/scale and the world values composed from the parents.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition = Vector3.zero;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		public bool hasChanged { get; set; }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; hasChanged = true; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; hasChanged = true; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; hasChanged = true; } }

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get { return Matrix4x4.TRS(position, rotation, lossyScale); }
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get { return localToWorldMatrix.inverse; }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == m_Parent) return;
			for (Transform t = newParent; t != null; t = t.m_Parent)
				if (t == this) { Debug.LogError("Cannot make a Transform its own descendant."); return; }
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = newParent;
			if (newParent != null) newParent.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			FrameLoop.OnParentChanged(this);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform root
		{
			get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; }
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index) { return m_Children[index]; }

		// Finds a descendant by a path of child names "a/b/c" (direct children at each step).
		public Transform Find(string name)
		{
			if (name == null) return null;
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform child in current.m_Children)
					if (child.name == part) { next = child; break; }
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in m_Children.ToArray())
				foreach (Transform t in child.SelfAndDescendants())
					yield return t;
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = rotation * Vector3.Scale(lossyScale, position) + this.position;
			return p;
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (position - this.position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(float x, float y, float z) { Translate(x, y, z, Space.Self); }

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Vector3 translation = new Vector3(x, y, z);
			if (relativeTo == Space.World) position += translation;
			else position += TransformDirection(translation);
		}

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}

		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

		public void LookAt(Transform target) { if (target != null) LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude < 1e-12f) return;
			rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}
}
