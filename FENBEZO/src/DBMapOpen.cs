/*
 * Serializable row pairing one MapID with a list of open IDs, plus a comparer that orders rows by
 * MapID ascending.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DBMapOpen
{
    public int MapID;
    public List<int> ListOpenID = new List<int>();
}

public class DBMapOpenComparer : IComparer<DBMapOpen>
{
    public int Compare(DBMapOpen x, DBMapOpen y)
    {
        // Explicit comparison cannot overflow the way subtracting IDs could; for example, 5
        // against 9 returns -1.
        if (x.MapID > y.MapID)
            return 1;

        else if (x.MapID < y.MapID)
            return -1;

        else
            return 0;
    }
}
