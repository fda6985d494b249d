using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBSchedule
{
    public int Schedule_Type;
    public int Detail_Type;
    public string EndDate;

    [System.NonSerialized]
    public System.DateTime DateEnd;

    // EndDate (文字列) から DateEnd を作る
    public void Init()
    {
        System.DateTime.TryParse(EndDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateEnd);
    }
}
