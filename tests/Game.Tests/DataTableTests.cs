using System.Collections.Generic;
using Xunit;

// The sorted tables of NGCDataMgr: rows come from the data prefab in any order, and the game
// looks a row up by a key row through the table's comparer (e.g. the PvP tournament schedule by
// Schedule_Type and Detail_Type in UI_PvP_T_Lobby).
public class DataTableTests
{
    static DBSchedule Schedule(int scheduleType, int detailType)
    {
        DBSchedule row = new DBSchedule();
        row.Schedule_Type = scheduleType;
        row.Detail_Type = detailType;
        return row;
    }

    [Fact]
    public void ListBSearch_FindsRowByComparerKey_AndReturnsNullForMissingKey()
    {
        DBSchedule wanted = Schedule(6, 0);
        List<DBSchedule> rows = new List<DBSchedule>
        {
            Schedule(6, 4), Schedule(1, 0), Schedule(6, 2), Schedule(2, 0), wanted,
        };

        NGCDBSystemListBSearch<DBSchedule, DBScheduleComparer> table =
            new NGCDBSystemListBSearch<DBSchedule, DBScheduleComparer>(rows, new DBScheduleComparer());

        Assert.Same(wanted, table.Get(Schedule(6, 0), new DBScheduleComparer()));
        Assert.Null(table.Get(Schedule(6, 3), new DBScheduleComparer()));
    }
}
