using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBUnicodeBanCharacters
{
    public int Min;
    public int Max;
}
