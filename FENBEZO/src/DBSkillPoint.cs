using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBSkillPoint
{
    public int Type;
    public int Order;
    public int Level;
    public int ReqSkillPoint;
    public int SkillUpRate;
    public int EFFECT_TOOLTIP_TEXT_ID;

    public DBSkillPoint()
    {
    }

    public DBSkillPoint(int Type, int Order, int Level)
    {
        this.Type = Type;
        this.Order = Order;
        this.Level = Level;
    }
}
