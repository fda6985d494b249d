using UnityEngine;
using System;

[Serializable]
public class NGCDataItemNameColor
{
	public Color[] ItemColor;
}
