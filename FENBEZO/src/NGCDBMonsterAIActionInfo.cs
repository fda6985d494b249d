using System;

[Serializable]
public class NGCDBMonsterAIActionInfo
{
	public int EFFECT_ID;
	public int PARA_1;
	public int PARA_2;
	public int PARA_3;
	public int PARA_4;
}
