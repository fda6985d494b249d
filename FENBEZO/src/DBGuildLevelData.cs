/*
 * Serializable guild level row giving the guild buff value and the member cap for one level, plus
 * a component holding the inspector-editable list of these rows.
 */
using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBGuildLevel
{
    public int Lv;
    public int GuildBuffValue;
    public int GuildMemberCntMax;
}

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBGuildLevel")]
public class ComDBGuildLevel : MonoBehaviour
{
    //--------------------------------------------
    public List<DBGuildLevel> dataInfoList = new List<DBGuildLevel>();
}
