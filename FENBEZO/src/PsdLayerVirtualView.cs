/*
 * Declares scroll axis and scroll effect options, and each defaults to None.
 */
using UnityEngine;


public enum PsdLayerVirtualViewScrollDirection
{
	None,
	Vertical,
	Horizontal,
	Free
}

public enum PsdLayerVirtualViewScrollEffect
{
	None,
	Momentum,
	MomentumAndSpring,
	Magnet
}
