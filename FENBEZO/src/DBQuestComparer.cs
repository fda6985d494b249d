using System.Collections.Generic;

public class DBQuestComparer : IComparer<DBQuest>
{
	public int Compare(DBQuest x, DBQuest y)
	{
		if(x.SortIndex > y.SortIndex) {
			return 1;
		}
		if(x.SortIndex < y.SortIndex) {
			return -1;
		}
		if(x.ID > y.ID) {
			return 1;
		}
		if(x.ID < y.ID) {
			return -1;
		}
		return 0;
	}
}
