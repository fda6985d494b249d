using System.Collections.Generic;

public class DBSkillPointComparer : IComparer<DBSkillPoint>
{
	public int Compare(DBSkillPoint x, DBSkillPoint y)
	{
		if(x.Type > y.Type) {
			return 1;
		}
		if(x.Type < y.Type) {
			return -1;
		}
		if(x.Order > y.Order) {
			return 1;
		}
		if(x.Order < y.Order) {
			return -1;
		}
		if(x.Level > y.Level) {
			return 1;
		}
		if(x.Level < y.Level) {
			return -1;
		}
		return 0;
	}
}
