// Stand-in for NGUI (NGUITools): helpers that work on the real object hierarchy: adding children,
// finding a component in the parents, finding the camera of a layer, and the next free widget depth.
using UnityEngine;

static public class NGUITools
{
	/// <summary>Adds an empty child object on the parent's layer.</summary>
	static public GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	/// <summary>Adds a copy of prefab as a child of parent, on the parent's layer.</summary>
	static public GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && prefab != null) go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>One more than the highest depth of the widgets in go and below it (0 when there are none).</summary>
	static public int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; ++i)
			depth = Mathf.Max(depth, widgets[i].depth);
		return depth + 1;
	}

	/// <summary>The first component T on go or on one of its parents, or null.</summary>
	static public T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.gameObject.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>The first active, enabled camera whose culling mask holds the layer, or null.</summary>
	static public Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		Object[] cameras = Object.FindObjectsOfType(typeof(Camera));
		for (int i = 0; i < cameras.Length; ++i)
		{
			Camera cam = cameras[i] as Camera;
			if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy && (cam.cullingMask & layerMask) != 0)
				return cam;
		}
		return null;
	}
}
