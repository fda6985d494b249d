// Stand-in for the Unity engine (UnityEngine.Camera, UnityEngine.Light): no rendering; a camera keeps its
// settings and does the projection arithmetic (perspective) between world and screen points.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera() { s_Cameras.Add(this); }

		// The first enabled, active camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in s_Cameras)
					if (!c.m_Destroyed && c.m_GameObject != null && c.isActiveAndEnabled && c.m_GameObject.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		// World to camera space (Unity's camera space looks down -z).
		public Matrix4x4 worldToCameraMatrix
		{
			get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix; }
		}

		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }

		// World to screen: x, y in pixels from the bottom left, z the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect p = pixelRect;
			return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			Vector3 s = transform.lossyScale;
			local = Vector3.Scale(local, s);
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				return new Vector3(0.5f + local.x / (2f * w), 0.5f + local.y / (2f * h), local.z);
			}
			float z = local.z;
			if (Mathf.Abs(z) < 1e-6f) z = 1e-6f;
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(0.5f + local.x / (z * tan * aspect) * 0.5f, 0.5f + local.y / (z * tan) * 0.5f, local.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3(p.width == 0 ? 0 : (position.x - p.x) / p.width, p.height == 0 ? 0 : (position.y - p.y) / p.height, position.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float z = position.z;
			Vector3 local;
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				local = new Vector3((position.x - 0.5f) * 2f * w, (position.y - 0.5f) * 2f * h, z);
			}
			else
			{
				float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				local = new Vector3((position.x - 0.5f) * 2f * z * tan * aspect, (position.y - 0.5f) * 2f * z * tan, z);
			}
			return transform.position + transform.rotation * local;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
	}

	public class Light : Behaviour
	{
		public LightShadows shadows { get; set; }
	}

	public enum LightShadows
	{
		None = 0,
	}
}
