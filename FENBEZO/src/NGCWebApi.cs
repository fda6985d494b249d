using JsonFx.Json;
using System;
using UnityEngine;
using SolriRel;


[Serializable]
public class NGCWebAPIGuildManagement
{
    public NGCWebAPIGuildManagement()
    {
    }

    /// <summary>
    /// 초대
    /// </summary>
    public bool IsNew { get; set; }
    /// <summary>
    /// 가입신청
    /// </summary>
    public bool IsAccept { get; set; }
    /// <summary>
    /// 추방
    /// </summary>
    public bool IsBan { get; set; }
}

[Serializable]
public class NGCWebResultEnterLobby
{
    public NGCWebResultEnterLobby()
    {
    }

    /// <summary>
    /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; }
    /// <summary>
    /// 길드 버프 목록
    /// </summary>
    public NGCWebAPIBuffVo[] GuildBuff { get; set; }
    /// <summary>
    /// 타워 버프 목록
    /// </summary>
    public NGCWebAPIBuffVo[] TowerBuff { get; set; }
    /// <summary>
    /// 수비대 버프 목록
    /// </summary>
    public NGCWebAPIBuffVo[] DefenceBuff { get; set; }
    /// <summary>
    /// PvP버프 목록
    /// </summary>
    public NGCWebAPIBuffVo[] PvpBuff { get; set; }
    /// <summary>
    /// 길드관련 (가입 / 가입신청 / 추방)
    /// </summary>
    public NGCWebAPIGuildManagement[] Guild { get; set; }
    public NGCWebAPIMonthlyItem[] Monthly { get; set; }

    /// <summary>
    /// 위임 소환 New
    /// </summary>
    public bool NewSummonConsignment { get; set; }
    /// <summary>
    /// 협력 소환 New
    /// </summary>
    public bool NewSummonCooperation { get; set; }
    /// <summary>
    /// 월드보스 New
    /// </summary>        
    public bool NewWorldBoss { get; set; }
    /// <summary>
    /// 퀘스트 New
    /// </summary>
    public bool NewQuest { get; set; }
    /// <summary>
    /// 우편 New
    /// </summary>
    public bool NewPost { get; set; }
    /// <summary>
    /// 친구 New
    /// </summary>
    public bool NewFriend { get; set; }
    /// <summary>
    /// 친구초대 New
    /// </summary>
    public bool NewFriendInvite { get; set; }
}
