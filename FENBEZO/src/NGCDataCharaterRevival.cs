using UnityEngine;
using System;

[Serializable]
public class NGCDataCharaterRevival
{
	public float intensity;
	public Color alphaColor;
	public float changeTime;
	public float revertTime;
	public float stayTime;
	public int loopCount;
}
