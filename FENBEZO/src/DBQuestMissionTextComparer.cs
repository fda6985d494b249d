using System.Collections.Generic;

public class DBQuestMissionTextComparer : IComparer<DBQuestMissionText>
{
	public int Compare(DBQuestMissionText x, DBQuestMissionText y)
	{
		if(x.QuestType > y.QuestType) {
			return 1;
		}
		if(x.QuestType < y.QuestType) {
			return -1;
		}
		if(x.QuestSubType > y.QuestSubType) {
			return 1;
		}
		if(x.QuestSubType < y.QuestSubType) {
			return -1;
		}
		if(x.Type > y.Type) {
			return 1;
		}
		if(x.Type < y.Type) {
			return -1;
		}
		if(x.TargetID > y.TargetID) {
			return 1;
		}
		if(x.TargetID < y.TargetID) {
			return -1;
		}
		return 0;
	}
}
