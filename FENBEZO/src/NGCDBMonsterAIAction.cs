using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBMonsterAIAction
{
	public int ID;
	public List<NGCDBMonsterAIActionInfo> effectList = new List<NGCDBMonsterAIActionInfo>();
}
