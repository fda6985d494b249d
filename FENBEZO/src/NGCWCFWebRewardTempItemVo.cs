/*
 * Plain data holder that pairs a reward type with an amount and an item ID.
 */
using UnityEngine;

public class NGCWCFWebRewardTempItemVo
{
    public DefineNGCGamePlay.E_REWARD_TYPE Type { get; set; }
    public int Amount { get; set; }
    public int ItemID { get; set; }		//item_pk?
}
