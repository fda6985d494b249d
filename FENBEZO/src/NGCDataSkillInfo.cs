using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataSkillInfo
{
	public int maxSkillLevel;
	public int maxBuySkillPoint;
	public int initSkillPointCost;
	public List<DefineGamePlay.SKILL_FUNCTION_TYPE> avoidActiveSkillEffects = new List<DefineGamePlay.SKILL_FUNCTION_TYPE>();
	public List<DefineGamePlay.SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE> avoidOnceBuffSkillEffects = new List<DefineGamePlay.SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE>();
}
