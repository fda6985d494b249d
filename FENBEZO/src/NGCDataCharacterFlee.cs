using System;

[Serializable]
public class NGCDataCharacterFlee
{
	public DefineNGCGamePlay.CHARACTER_CLASS chaClass;
	public int fleeCurveID;
	public float fleeCoolTime;
}
