// Stand-in for NGUI (UIDragScrollView): marks an object whose drags scroll a scroll view; it
// keeps that scroll view (the nearest one above it when none is set).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}
}
