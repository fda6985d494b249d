/*
 * Orders card-battle ranking entries by ascending Rank, so rank 1 sorts first; entries with equal
 * rank compare as 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGCSortCardBTRanker : IComparer<NGCWCFWebDataCardBTRankList>
{

    public NGCSortCardBTRanker()
    {
    }

    public int Compare(NGCWCFWebDataCardBTRankList x, NGCWCFWebDataCardBTRankList y)
    {
        if (x.Rank > y.Rank)
        {
            return 1;
        }
        else if (x.Rank < y.Rank)
        {
            return -1;
        }

        return 0;
    }
}
