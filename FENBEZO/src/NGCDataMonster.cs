using System;

[Serializable]
public class NGCDataMonster
{
	public NGCDataMonsterAI ai = new NGCDataMonsterAI();
	public NGCDataMonsterInfo info = new NGCDataMonsterInfo();
}
