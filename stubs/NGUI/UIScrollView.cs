// Stand-in for NGUI (UIScrollView): a scrolled, clipped area. Without layout it keeps its drag
// amount (0..1 on each axis), hands it to its scroll bars, and reports each change of it along its
// movement axis to the delegate given to setDragDelegate.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	/// <summary>Receives the change of drag amount (a boxed float) whenever the view is scrolled.</summary>
	public delegate void DragDelegate(object val);

	public Movement movement = Movement.Horizontal;

	/// <summary>The drag amount ResetPosition returns to.</summary>
	public Vector2 relativePositionOnReset = Vector2.zero;

	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;

	UIPanel mPanel;
	Vector2 mDragAmount = Vector2.zero;
	DragDelegate mOnDrag;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public void setDragDelegate(DragDelegate del)
	{
		mOnDrag = del;
	}

	/// <summary>Scrolls to the drag amount (x, y), each 0..1; updates the scroll bars if asked.</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Vector2 before = mDragAmount;
		mDragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));

		if (updateScrollbars) UpdateScrollbars(false);

		if (mOnDrag != null)
		{
			float delta = movement == Movement.Vertical ? mDragAmount.y - before.y : mDragAmount.x - before.x;
			if (delta != 0f) mOnDrag(delta);
		}
	}

	/// <summary>Sets the scroll bars to the current drag amount.</summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		if (horizontalScrollBar != null) horizontalScrollBar.value = mDragAmount.x;
		if (verticalScrollBar != null) verticalScrollBar.value = mDragAmount.y;
	}

	/// <summary>Scrolls back to relativePositionOnReset.</summary>
	public void ResetPosition()
	{
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, true);
	}
}
