/*
 * Serializable guild symbol row with ID, visibility, display order, type, icon name and name text
 * ID, plus a component holding the list of rows.
 */
using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBGuildSymbol
{
    public int SymbolID;
    /// <summary>
    /// Visible and Order are stored as plain ints, not as a bool or an enum.
    /// </summary>
    public int Visible;
    public int Order;
    public int SymbolType;
    public string Icon_Name;
    public int SymbolName_Text_ID;
}

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBGuildSymbol")]
public class ComDBGuildSymbol : MonoBehaviour
{
    //--------------------------------------------
    public List<DBGuildSymbol> dataInfoList = new List<DBGuildSymbol>();
}
