/// <summary>
/// Builds a non-stacking summon scroll item from a server summon record and a summon table row, and
/// looks up its material set by the row's MaterialSetID. The record's expiry, a Unix timestamp, is
/// converted to ticks once in the constructor, so later record changes do not update ExpireTime.
/// Status reads and writes the record's summon status as an int. Consigner UID starts empty and
/// join count starts at zero, and both change only through their setters. ResList and ResCntList
/// build a new array on each read and pair material item IDs with required counts by index.
/// </summary>
public class NGCItemSummon : NGCItem
{
	NGCWCFWebAPIUserSummonsVo				webDBSummon;
	DBSummon								dbSummon;
	DBSummonMaterialSet						dbMaterialSet;
	
	System.DateTime 						expireTime;
	
	//	summon Session Info
	string									consignerUID;
	int										joinCount;
	string									registerName;

	
	public NGCItemSummon( NGCWCFWebAPIUserSummonsVo webDBSummon, DBSummon dbSummon )
	{
		itemType			= DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL;
		
		this.webDBSummon	= webDBSummon;
		this.dbSummon		= dbSummon;
		
		dbMaterialSet		= NGCDataMgr.Instance.DBNSummonMaterialSetDic.Get( dbSummon.MaterialSetID );
		
		id					= webDBSummon.ID;
		itemUID				= webDBSummon.ItemUID;
		starGrade			= dbSummon.StarGrade;
		sellGold			= dbSummon.SellGold;
		icon_name			= dbSummon.Icon_Name;

		takeCount			= 1;	
		isOverlap			= false;
		
		nameID				= dbSummon.Name_Text_ID;
		toolTipID			= dbSummon.Tooltip_Text_ID;

		expireTime			= new System.DateTime(ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(webDBSummon.ExpireTime));

		consignerUID 		= string.Empty;
		joinCount			= 0;
	}
	
	public DefineNGCGamePlay.ITEM_SUMMON_TYPE SUMMON_TYPE
	{
		get { return (DefineNGCGamePlay.ITEM_SUMMON_TYPE) dbSummon.SummonsType; }
	}
	
	public System.DateTime ExpireTime
	{
		get	{	return	expireTime; }
	}
	
	public bool	IsOneTime
	{
		get	{ return dbSummon.IsOneTime == 1; }
	}
	
	public int SummonCost
	{
		get	{ return dbSummon.RequiredGold;	 }
	}
	public int RewardSetID
	{
		get	{ return dbSummon.RewardSetID ;	}
	}

	public int SocialRewardSetID
	{
		get	{ return dbSummon.SocialRewardSetID; }
	}

	public int FameRewardSetID
	{
		get	{ return dbSummon.FameRewardSetID; }
	}
	
	public int InvolvedCnt
	{
		get	{ return dbSummon.InvolvedCnt ;	}
	}
	
	public int ClassType
	{
		get	{ return dbSummon.ClassType;	}
	}
	
	public DefineNGCGamePlay.ITEM_TYPE RewardItemType
	{
		get	{	return (DefineNGCGamePlay.ITEM_TYPE) dbSummon.SummonItemType; }
	}
	
	public string ConsignerUID
	{
		get { return consignerUID;	}
		set { consignerUID = value;	}
	}
	
	public int JoinCount
	{
		get { return joinCount;	}
		set	{ joinCount = value; }
	}
	
	public string RegisterName
	{
		get	{ return registerName;	}
		set { registerName = value; }
	}
	
	public NGCChaInventorySummon.SUMMON_PROCESS_STATUS Status
	{
		get	{ return (NGCChaInventorySummon.SUMMON_PROCESS_STATUS) webDBSummon.SummonStatus; }
		set { webDBSummon.SummonStatus = (int) value; }
	}
	
	public int[]	ResList
	{
		get
		{
			int[]	list = new int[ dbMaterialSet.Items.Count ];
			
			for( int i=0; i < list.Length; ++i )
			{
				list[i]	= dbMaterialSet.Items[i].ItemID;
			}
			
			return list;
		}
	}
	
	public int[]	ResCntList
	{
		get
		{
			int[]	list = new int[ dbMaterialSet.Items.Count ];
			
			for( int i=0; i < list.Length; ++i )
			{
				list[i]	= dbMaterialSet.Items[i].RequireCnt;
			}
			
			return list;
		}	
	}		
}
