/*
 * Serializable data grouping per-story-map key counts and reward set IDs under a SubType.
 * DBMapSpecialInfo is one entry, DBMapSpecial owns a list of entries for its SubType, and the
 * comparer orders groups by SubType ascending.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DBMapSpecialInfo
{
    public int StoryMapID;
    public int UseKeyNumber;
    public int DropRewardSetID;
    public int ClearRewardSetID;
}

[System.Serializable]
public class DBMapSpecial
{
    public int SubType;
    public List<DBMapSpecialInfo> dbMapSpecialInfoList = new List<DBMapSpecialInfo>();

    /// <summary>
    /// The only constructor requires the SubType, and the info list starts empty, so callers add
    /// entries after construction.
    /// </summary>
    public DBMapSpecial(int SubType)
    {
        this.SubType = SubType;
    }
}

public class DBMapSpecialComparer : IComparer<DBMapSpecial>
{
    public int Compare(DBMapSpecial x, DBMapSpecial y)
    {
        if (x.SubType > y.SubType)
            return 1;

        else if (x.SubType < y.SubType)
            return -1;

        else
            return 0;
    }
}
