using System;

[Serializable]
public class NGCDataQuestInfo
{
	public int questRefreshTime;
}
