using System;

[Serializable]
public class NGCDBMonsterAICon
{
	public int ID;
	public DefineNGCGamePlay.MON_DATA_DECISION_TYPE DECISION_TYPE;
	public float SPW_LATER_TIME;
	public int HP_PER;
	public int SKILL_ID;
}
