/*
 * Orders maps in ascending order of their table ID, for sorting or searching NGCMap collections.
 */
using System.Collections.Generic;

public class NGCMapComparer : IComparer<NGCMap>
{
    public NGCMapComparer()
    {
    }

    public int Compare(NGCMap x, NGCMap y)
    {
        if (x.DBMap.ID > y.DBMap.ID) { return 1; }
        if (x.DBMap.ID < y.DBMap.ID) { return -1; }
        return 0;
    }
}
