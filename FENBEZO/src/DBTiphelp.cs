using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBTiphelp
{
    public int HelpID;
    public List<int> TitleTextID = new List<int>();
    public List<int> HelpPageCnt = new List<int>();
    public List<string> DescTextID = new List<string>();
}
