using SolriRel;
using JsonFx.Json;
using UnityEngine;

#region Web 응답 클래스
public class NGCWCFWebResultMapEntry
{
    public NGCWCFWebResultMapEntry()
	{}

    /// <summary>
    /// 스테이지 클리어 보상 목록
    /// ItemIdx, Cnt
    /// </summary>
    public string[] ClearRewards
    {
        get;
        set;
    }

    /// <summary>
    /// 드랍 아이템 목록
    /// [ItemIdx:0, 히어로카드도감id:-1, Rank:0, Lv:0, Exp:0, Grow:0, EquipRank:0, EquipGrade:0, EquipGrow:0, ['Skill1',Skill2,[Skill3]]]
    /// </summary>
    public string[] DropItems
    {
        get;
        set;
    }

    public int ErrorCode
    {
        get;
        set;
    }

    /// <summary>
    /// 보유중인 Gold
    /// </summary>
    public int Gold
    {
        get;
        set;
    }

    /// <summary>
    /// 적용 버프목록
    /// </summary>
    public NGCWebAPIBuffVo[] GuildBuff
    {
        get;
        set;
    }

    /// <summary>
    /// 적용 버프목록
    /// </summary>
    public NGCWebAPIBuffVo[] TowerBuff
    {
        get;
        set;
    }

    /// <summary>
    /// 적용 버프목록
    /// </summary>
    public NGCWebAPIBuffVo[] DefenceBuff
    {
        get;
        set;
    }

    /// <summary>
    /// 적용 버프목록
    /// </summary>
    public NGCWebAPIBuffVo[] PvpBuff
    {
        get;
        set;
    }
}

public class NGCWCFWebResultMapStoryEntry : NGCWCFWebResultMapEntry
{
    public NGCWCFWebResultMapStoryEntry()
	{}
}
#endregion
