// Stand-in for NGUI (UICenterOnChild): brings a child of a scroll view to the centre (CenterOn) or
// a point to the right edge (RightOn) of the view's clipping, along its movement axis, at once or
// with a SpringPanel.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	/// <summary>Moves the view so that target sits at the centre of its clipping.</summary>
	public void CenterOn(UIScrollView scrollView, Transform target, bool immediate)
	{
		if (scrollView == null || target == null || scrollView.panel == null) return;
		Vector3 local = scrollView.transform.InverseTransformPoint(target.position);
		Vector4 cr = scrollView.panel.clipRange;
		MoveBy(scrollView, new Vector3(local.x - cr.x, local.y - cr.y, 0f), immediate);
	}

	/// <summary>Moves the view so that the world point sits offset pixels right of its clipping's right edge.</summary>
	public void RightOn(UIScrollView scrollView, Vector3 worldPos, float offset, bool immediate)
	{
		if (scrollView == null || scrollView.panel == null) return;
		Vector3 local = scrollView.transform.InverseTransformPoint(worldPos);
		Vector4 cr = scrollView.panel.clipRange;
		float right = cr.x + cr.z * 0.5f;
		MoveBy(scrollView, new Vector3(local.x - right - offset, 0f, 0f), immediate);
	}

	void MoveBy(UIScrollView scrollView, Vector3 offset, bool immediate)
	{
		if (scrollView.movement == UIScrollView.Movement.Horizontal) offset.y = 0f;
		else if (scrollView.movement == UIScrollView.Movement.Vertical) offset.x = 0f;

		Transform t = scrollView.transform;
		Vector3 dest = t.localPosition - offset;

		if (immediate)
		{
			t.localPosition = dest;
			UIPanel panel = scrollView.panel;
			Vector4 cr = panel.clipRange;
			cr.x += offset.x;
			cr.y += offset.y;
			panel.clipRange = cr;
		}
		else
		{
			SpringPanel.Begin(scrollView.gameObject, dest, springStrength);
		}
	}
}
