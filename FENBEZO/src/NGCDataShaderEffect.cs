using System;

[Serializable]
public class NGCDataShaderEffect
{
	public NGCDataShaderEffectInfo silhouette = new NGCDataShaderEffectInfo();
	public NGCDataShaderEffectInfo ice = new NGCDataShaderEffectInfo();
	public NGCDataShaderEffectInfo blood = new NGCDataShaderEffectInfo();
}
