// Stand-in for NGUI (SpringPanel): springs a panel's object towards target (its local position)
// in the frame loop, shifting the panel's clipping the other way so the clipped area stays put;
// it turns itself off on arrival.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	/// <summary>Starts (or retargets) the spring on the object.</summary>
	static public SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Transform t = transform;
		Vector3 before = t.localPosition;
		float f = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
		Vector3 after = Vector3.Lerp(before, target, f);
		if ((after - target).sqrMagnitude < 0.0001f)
		{
			after = target;
			enabled = false;
		}
		t.localPosition = after;

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector3 moved = after - before;
			Vector4 cr = panel.clipRange;
			cr.x -= moved.x;
			cr.y -= moved.y;
			panel.clipRange = cr;
		}
	}
}
