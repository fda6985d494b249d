using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBMonsterBossState
{
	public int CONDITION_ID;
	public int ACTION_ID;
	public float KEEP_TIME;
	public List<int> conditionSkillList = new List<int>();
}
