using UnityEngine;
using System;

[Serializable]
public class NGCDataShaderEffectInfo
{
	public Color color;
	public Texture texture;
}
