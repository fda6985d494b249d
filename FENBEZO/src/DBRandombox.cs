using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBRandombox
{
    public int ItemID;
    public int Name_Text_ID;
    public string Icon_Name;
}
