using System.Collections.Generic;

public class DBScheduleComparer : IComparer<DBSchedule>
{
	public int Compare(DBSchedule x, DBSchedule y)
	{
		if(x.Schedule_Type > y.Schedule_Type) {
			return 1;
		}
		if(x.Schedule_Type < y.Schedule_Type) {
			return -1;
		}
		if(x.Detail_Type > y.Detail_Type) {
			return 1;
		}
		if(x.Detail_Type < y.Detail_Type) {
			return -1;
		}
		return 0;
	}
}
