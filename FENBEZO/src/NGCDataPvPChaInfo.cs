using System;

[Serializable]
public class NGCDataPvPChaInfo
{
	public DefineNGCGamePlay.CHARACTER_CLASS chaClass;
	public float filedInfoY;
}
