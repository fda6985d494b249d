/*
 * Serializable in-game buff option row and a component holding the list of rows. Each row ties a
 * map type and an option type to an in-game play buff by ID, with name and tooltip texts, an icon,
 * an effect value, and a cost paid in the given money type.
 */
using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBIngamePlayBuffOption  
{
    public int BuffOptionID;
    public int MapType;
    public int BuffOptionType;
    public int IngamePlayBuffID;
    public int Name_Text_ID;
    public int Tooltip_Text_ID;
    public string Icon_Name;
    public int Value;
    public int MoneyType;
    public int Cost;
}

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBIngamePlayBuffOption")]
public class ComDBIngamePlayBuffOption : MonoBehaviour
{
    //--------------------------------------------
    public List<DBIngamePlayBuffOption> dataInfoList = new List<DBIngamePlayBuffOption>();
}
