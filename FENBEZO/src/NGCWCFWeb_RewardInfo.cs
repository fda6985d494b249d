using System.Collections.Generic;

public class NGCWCFWebRewardInfo
{
	public List<NGCWCFWebRewardItemVo> ClearReward = new List<NGCWCFWebRewardItemVo>();		// 튜토리얼, 스토리 퀘스트 등의 보상
	public List<NGCWCFWebRewardItemVo> DropItems = new List<NGCWCFWebRewardItemVo>();			// 정찰조건으로 획득한 드랍 아이템
}
public class NGCWCFWebRewardItemVo
{
	public int Amount { get; set; }
	public DefineNGCGamePlay.E_REWARD_TYPE Type { get; set; }
	public int ItemID { get; set; }		// 아이템 타입만 의미가 있음. ETC 타입은 이 필드를 -1로 처리한다.

	public NGCWCFWebRewardItemVo()
	{
	}
	public NGCWCFWebRewardItemVo( int amount, DefineNGCGamePlay.E_REWARD_TYPE type, int itemID )
	{
		this.Amount = amount;
		this.Type = type;
		this.ItemID = itemID;
	}
	public NGCWCFWebRewardItemVo( NGCWCFWebRewardTempEtcVo etcVo )
	{
		this.Amount = etcVo.Amount;
		this.Type = etcVo.Type;
		this.ItemID = -1;
	}
	public NGCWCFWebRewardItemVo( NGCWCFWebRewardTempItemVo itemVo )
	{
		this.Amount = itemVo.Amount;
		this.Type = itemVo.Type;
		this.ItemID = itemVo.ItemID;
	}
}
