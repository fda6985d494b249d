using UnityEngine;


public class NGCWCFWebRewardTempEtcVo
{
    //11 체력
    //12 기원
    //13 용의 증표(상자값)
    public DefineNGCGamePlay.E_REWARD_TYPE Type { get; set; }
    public int Amount { get; set; }
}
