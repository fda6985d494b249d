/*
 * Orders maps in ascending order of MapOrder; GetNextStoryMap uses it to sort the maps of one
 * story chapter.
 */
using System.Collections.Generic;

public class NGCMapOrderComparer : IComparer<NGCMap>
{
    public NGCMapOrderComparer()
    {
    }

    public int Compare(NGCMap x, NGCMap y)
    {
        if (x.DBMap.MapOrder > y.DBMap.MapOrder) { return 1; }
        if (x.DBMap.MapOrder < y.DBMap.MapOrder) { return -1; }
        return 0;
    }
}
