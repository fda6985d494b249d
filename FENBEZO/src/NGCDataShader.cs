using System;

[Serializable]
public class NGCDataShader
{
	public float beAttackedMaxAlphaIntensity;
	public float beAttackedAlphaTime;
}
