/*
 * Keeps, in one lazily created manager, the jinn card battle state: five player decks, the pool of
 * jinn the player can place in them, the opponent's jinn and a parsed match log. Init must receive
 * the server deck record before UpdateDeck, SaveDeck or MatchDeckNum are used, since each reads
 * it. UpdateDeck rebuilds the pool from equipment, other characters' jinn strings and inventory,
 * then fills deck slots by matching stored item UIDs; SaveDeck flattens the decks back into that
 * record. SetWebData splits a match's log entries by type into lists and builds the enemy jinn,
 * and Clear drops the match and deck data.
 */
using System.Collections.Generic;

public class NGCCardBTMgr
{
	/// <summary>
	/// Sets the length of arrayDeck; callers use 1-based deck numbers, so valid numbers are 1 to 5.
	/// </summary>
	static int		MAX_DECK_CNT	= 5;
	
	public class	Deck
	{
		/// <summary>
		/// A null entry is an empty slot; SetDeck can swap in an array of any length, and SaveDeck
		/// writes whatever length it finds.
		/// </summary>
		public NGCItemJinn[]	
								jinnDeck	= new NGCItemJinn[3];
	}

	static volatile NGCCardBTMgr
					instance;
	/// <summary>
	/// Created on first read; the constructor is private, so this is the only way to reach the
	/// manager.
	/// </summary>
	public static NGCCardBTMgr
					Instance
	{
		get
		{
			if(instance==null)
				instance	= new NGCCardBTMgr();
			return instance;
		}
	}	

	NGCCardBTMgr()
	{
	}

	/// <summary>
	/// Null until SetWebData runs and null again after Clear, so readers should check for null.
	/// </summary>
	List<NGCWCFWebCartBTLog_Init>
					listJinnInitData_2p;
	public List<NGCWCFWebCartBTLog_Init>	
					ListJinnInitData_2p
	{
		get{
			return listJinnInitData_2p;
		}
	}

	/// <summary>
	/// Holds initialize entries whose Target is player 1; every other target goes to the 2p list.
	/// </summary>
	List<NGCWCFWebCartBTLog_Init>
					listJinnInitData_1p;	
	public List<NGCWCFWebCartBTLog_Init>	
					ListJinnInitData_1p
	{
		get{
			return listJinnInitData_1p;
		}
	}

	List<NGCWCFWebCartBTLog_Attack>
					listBT_AttackLog;	
	public List<NGCWCFWebCartBTLog_Attack>	
					ListBT_AttackLog
	{
		get{
			return listBT_AttackLog;
		}
	}
	List<NGCWCFWebCardBTLog_CardDie>
					listBT_CardDieLog;	
	public List<NGCWCFWebCardBTLog_CardDie>	
					ListBT_CardDieLog
	{
		get{
			return listBT_CardDieLog;
		}
	}

	NGCWCFWebResultCardBTMatch
					webMatchData;	
	public NGCWCFWebResultCardBTMatch	
					WebMatchData
	{
		get{
			return webMatchData;
		}
		set{
			webMatchData	= value;
		}
	}

	NGCWCFWebResultCardBTDeckInfo
					webDBDeck;

	/// <summary>
	/// Refilled only by updateAllMyJinn, so HaveJinnCount reports the last rebuild, not the live
	/// inventory.
	/// </summary>
	List<NGCItemJinn>
					listAllMyJinn	= new List<NGCItemJinn>();
	public int		HaveJinnCount
	{
		get{
			return listAllMyJinn.Count;
		}
	}

	List<NGCItemJinn>
					listEnemyJinn	= new List<NGCItemJinn>();
	/// <summary>
	/// Builds a new array on each read, so callers cannot change the stored list through it.
	/// </summary>
	public NGCItemJinn[]
					EnemyJinnInfo
	{
		get{
			return listEnemyJinn.ToArray();
		}
	}

	NGCCardBTMgr.Deck[]
					arrayDeck		= new NGCCardBTMgr.Deck[MAX_DECK_CNT];
	
	/// <summary>
	/// Deck number, 1-based; Init overwrites it with the stored match deck.
	/// </summary>
	int			selDeck				= 1;
	public int	SelDeck
	{
		get{
			return selDeck;
		}
		set{
			selDeck	= value;
		}
	}
	
	NGCWCFWebDataCardBTMatchList
					selEnemy;
	public NGCWCFWebDataCardBTMatchList	
					SelEnemy
	{
		get{
			return selEnemy;
		}
		set{
			selEnemy	= value;
		}
	}

	/// <summary>
	/// True once Init has stored deck info, false again after Clear.
	/// </summary>
	public bool		IsInit
	{
		get{
			return (null==webDBDeck)?false:true;
		}
	}
		
	public NGCCardBTMgr.Deck[]	ArrayDeck
	{
		get{
			return arrayDeck;
		}
	}

	/// <summary>
	/// Reads and writes the server record directly, so it throws a NullReferenceException before
	/// Init.
	/// </summary>
	public int	MatchDeckNum
	{
		get
		{
			return webDBDeck.MatchDeckNum;
		}
		set{
			webDBDeck.MatchDeckNum	= value;
		}
	}	

	int		pvpPoint;
	public int	PvpPoint
	{
		get{
			return pvpPoint;
		}
		set{
			pvpPoint	= value;
		}
	}
	NGCWCFWebResultCardBTRankInfoChaListData[]
		webCharacters;
	public NGCWCFWebResultCardBTRankInfoChaListData[]
		Characters
	{
		get{
			return webCharacters;
		}
		set{
			webCharacters	= value;
		}
	}
	string[]		webOtherCharacterJinns;
	public string[]	OtherCharacterJinns
	{
		get{
			return webOtherCharacterJinns;
		}
		set{
			webOtherCharacterJinns	= value;
		}
	}	
	/// <summary>
	/// A stored match deck of 0 becomes 1 in both the record and selDeck; a stored 3 stays 3.
	/// </summary>
	public void	Init(NGCWCFWebResultCardBTDeckInfo info)
	{
		webDBDeck				= info;
		webDBDeck.MatchDeckNum	= (webDBDeck.MatchDeckNum==0)?1:webDBDeck.MatchDeckNum;
		selDeck					= webDBDeck.MatchDeckNum;		
	}
	/// <summary>
	/// Deck entries are created by UpdateDeck, so it must run first. Each filled slot becomes one
	/// record: a jinn in array index 2, slot 0 gives Num 3, SlotNum 0. Empty slots give no record,
	/// and the result replaces Decks entirely.
	/// </summary>
	public void		SaveDeck()
	{
		List<NGCWCFWebDataCardBTDeckInfo>	listDeck	= new List<NGCWCFWebDataCardBTDeckInfo>();
		for(int no=0;no < arrayDeck.Length;no++)
		{
			if(arrayDeck[no].jinnDeck!=null)
			{
				for(int pos=0;pos< arrayDeck[no].jinnDeck.Length;pos++)
				{
					if(arrayDeck[no].jinnDeck[pos]!=null)
					{
						NGCWCFWebDataCardBTDeckInfo item	= new NGCWCFWebDataCardBTDeckInfo();
						item.ItemUID						= arrayDeck[no].jinnDeck[pos].ItemUID;
						item.Num							= no+1;
						item.SlotNum						= pos;
						listDeck.Add(item);
					}
				}
			}
		}
		webDBDeck.Decks	= listDeck.ToArray();
	}
	/// <summary>
	/// Fresh decks drop stale slots, and the pool is rebuilt before lookups because FindDeck
	/// searches it. A record with Num 3, SlotNum 1 fills arrayDeck[2].jinnDeck[1]; a UID not in the
	/// pool leaves that slot null. Num outside 1..5 or SlotNum outside 0..2 throws.
	/// </summary>
	public void		UpdateDeck()
	{
		for(int no=0;no < arrayDeck.Length;no++)
		{
			arrayDeck[no]	= new NGCCardBTMgr.Deck();
		}
		updateAllMyJinn();
		if(webDBDeck.Decks!=null)
		{
			for(int i=0;i < webDBDeck.Decks.Length;i++)
			{
				if(webDBDeck.Decks[i]!=null)
				{
					int no	= webDBDeck.Decks[i].Num -1;
					int pos	= webDBDeck.Decks[i].SlotNum;
					arrayDeck[no].jinnDeck[pos]	= FindDeck(webDBDeck.Decks[i].ItemUID);
				}
			}
		}
	}
	
	/// <summary>
	/// Resets the deck record, so IsInit turns false and Init must run again before deck methods.
	/// </summary>
	public void		Clear()
	{
		webDBDeck		= null;
		webMatchData	= null;
		webCharacters	= null;
		selEnemy		= null;
		webOtherCharacterJinns	= null;
		if(listEnemyJinn!=null)
			listEnemyJinn.Clear();
		if(listAllMyJinn!=null)
			listAllMyJinn.Clear();
		if(listJinnInitData_2p!=null)
			listJinnInitData_2p.Clear();
		if(listJinnInitData_1p!=null)
			listJinnInitData_1p.Clear();
		if(listBT_AttackLog!=null)
			listBT_AttackLog.Clear();
		listJinnInitData_2p	= null;		
		listJinnInitData_1p	= null;		
		listBT_AttackLog	= null;		
	}
	
	/// <summary>
	/// New lists replace any earlier match. Each entry is parsed first as a type header, then again
	/// as its specific type; entries whose header fails to parse are skipped, and event entries are
	/// kept only when they are card deaths.
	/// </summary>
	public void		SetWebData(NGCWCFWebResultCardBTMatch info)
	{
		listJinnInitData_2p	= new List<NGCWCFWebCartBTLog_Init>();
		listJinnInitData_1p	= new List<NGCWCFWebCartBTLog_Init>();
		listBT_AttackLog	= new List<NGCWCFWebCartBTLog_Attack>();
		listBT_CardDieLog	= new List<NGCWCFWebCardBTLog_CardDie>();
		for(int i=0;i < info.Log.Length;i++)
		{
			NGCWCFWebCartBTLog_Type								log_Type	= null;
			if(NGCWCFWebResult<NGCWCFWebCartBTLog_Type>.GetData(info.Log[i] , ref log_Type))
			{
				if(log_Type.Type==DefineNGCPvP.BATTLELOG_TYPE.BATTLELOG_TYPE_INITIALIZE)
				{
					NGCWCFWebCartBTLog_Init						log_Init	= null;
					if(NGCWCFWebResult<NGCWCFWebCartBTLog_Init>.GetData(info.Log[i] , ref log_Init))
					{
						if(log_Init.Target==DefineNGCPvP.BATTLELOG_PLAYER.BATTLELOG_PLAYER_1)
						{
							listJinnInitData_1p.Add(log_Init);
						}
						else
						{
							listJinnInitData_2p.Add(log_Init);
						}
					}
				}		
				else if(log_Type.Type==DefineNGCPvP.BATTLELOG_TYPE.BATTLELOG_TYPE_NORMAL_ATTACK
						||log_Type.Type==DefineNGCPvP.BATTLELOG_TYPE.BATTLELOG_TYPE_SKILL_ATTACK)
				{
					NGCWCFWebCartBTLog_Attack					log_Attack	= null;
					if(NGCWCFWebResult<NGCWCFWebCartBTLog_Attack>.GetData(info.Log[i] , ref log_Attack))
					{
						listBT_AttackLog.Add(log_Attack);
					}
				}
				else if(log_Type.Type==DefineNGCPvP.BATTLELOG_TYPE.BATTLELOG_TYPE_EVENT)
				{
					NGCWCFWebCardBTLog_CardDie					log_CardDie	= null;	
					if(NGCWCFWebResult<NGCWCFWebCardBTLog_CardDie>.GetData(info.Log[i] , ref log_CardDie))
					{
						if(log_CardDie.Event==DefineNGCPvP.BATTLELOG_EVENT.BATTLELOG_EVENT_CARD_DIE)
						{
							listBT_CardDieLog.Add(log_CardDie);	
						}	
					}
				}
			}
		}
		// The enemy list is emptied first, so a match with no jinn leaves it empty.
		listEnemyJinn.Clear();
		if(info.Jinns==null || info.Jinns.Length<1)
			return;
		for(int i=0;i < info.Jinns.Length;i++)
		{
			// The cast throws if the created item is not a jinn.
			listEnemyJinn.Add((NGCItemJinn)NGCItem.CreateItem(info.Jinns[i].Jinn));
		}
	}
	
	
	/// <summary>
	/// Index is 1-based and only the upper bound is checked, so 6 is ignored. The given array
	/// itself is stored, not a copy.
	/// </summary>
	public void	SetDeck(int nChangeIndex , NGCItemJinn[] jinnChange)
	{
		if( (nChangeIndex-1) >= arrayDeck.Length )	
			return;
		
		arrayDeck[nChangeIndex-1].jinnDeck = jinnChange;
	}
	
	public NGCItemJinn[] GetDeck(int nIndex)
	{
		return arrayDeck[nIndex-1].jinnDeck;
	}
	
	/// <summary>
	/// Linear search of the pool; returns the first UID match, or null.
	/// </summary>
	public NGCItemJinn FindDeck(string uid)
	{
		for(int i=0;i < listAllMyJinn.Count;i++)
		{
			if(listAllMyJinn[i].ItemUID==uid)
			{
				return listAllMyJinn[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Refreshes the pool first; only the JINN filter yields items, and any other filter returns an
	/// empty array.
	/// </summary>
	public	NGCItemJinn[]	GetJinns(NGCChaInventory.Filter eSelFilter)
	{
		updateAllMyJinn();
		List<NGCItemJinn>	listJinn	= new List<NGCItemJinn>();
		if(eSelFilter==NGCChaInventory.Filter.JINN)
		{
			for(int i=0;i < listAllMyJinn.Count;i++)
			{
				listJinn.Add(listAllMyJinn[i]);				
			}
		}
		return listJinn.ToArray();
	}

	/// <summary>
	/// Finds the character whose UID equals the tower battle character in the game enter data;
	/// returns an empty string when none matches or Characters is null.
	/// </summary>
	public string	DelegateName()
	{
		var chara	= Instance.Characters;
		if(chara!=null)
		{
			for(int i=0;i < chara.Length;i++)
			{
				if(NGCCharacterMgr.Instance.GameEnterData.TowerBattleCharacterUID==chara[i].UID)
				{
					return chara[i].NickName;
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Same lookup as DelegateName, falling back to job code 1.
	/// </summary>
	public int	DelegateJob()
	{
		var chara	= Instance.Characters;
		if(chara!=null)
		{
			for(int i=0;i < chara.Length;i++)
			{
				if(NGCCharacterMgr.Instance.GameEnterData.TowerBattleCharacterUID==chara[i].UID)
				{
					return chara[i].JobCode;
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Same lookup, falling back to level 1.
	/// </summary>
	public int	DelegateLevel()
	{
		var chara	= Instance.Characters;
		if(chara!=null)
		{
			for(int i=0;i < chara.Length;i++)
			{
				if(NGCCharacterMgr.Instance.GameEnterData.TowerBattleCharacterUID==chara[i].UID)
				{
					return chara[i].Level;
				}
			}
		}
		return 1;
	}
	/// <summary>
	/// Same lookup, mapping the job code to a class icon name, or an empty string.
	/// </summary>
	public string	DelegateIconName()
	{
		var chara	= Instance.Characters;
		if(chara!=null)
		{
			for(int i=0;i < chara.Length;i++)
			{
				if(NGCCharacterMgr.Instance.GameEnterData.TowerBattleCharacterUID==chara[i].UID)
				{
					return DefineNGCGamePlay.GET_CLASS_ICON_NAME(chara[i].JobCode);
				}
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Adds the main equipped jinn without a null check, then sub 1 and sub 2 if set, then jinn
	/// built from OtherCharacterJinns, then inventory jinn, and sorts the whole pool with the high
	/// total point comparer.
	/// </summary>
	void	updateAllMyJinn()
	{
		listAllMyJinn.Clear();	
		listAllMyJinn.Add(NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN));
		var subJinn	= NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1);
		if(subJinn!=null)
		{
			listAllMyJinn.Add(subJinn);
		}
		subJinn	= NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2);
		if(subJinn!=null)
		{
			listAllMyJinn.Add(subJinn);
		}		
		var chara	= Instance.OtherCharacterJinns;
		if(chara!=null)
		{
			for(int i=0;i < chara.Length;i++)
			{
				subJinn	= NGCItem.CreateItem(chara[i]) as NGCItemJinn;
				if(subJinn!=null)
				{
					listAllMyJinn.Add(subJinn);
				}
			}
		}
		var jinns	= NGCCharacterMgr.Instance.ChaInven.GetItems(DefineNGCGamePlay.ITEM_TYPE.JINN);
		if(jinns!=null)
		{
			for(int i=0;i < jinns.Length;i++)
			{
				listAllMyJinn.Add((NGCItemJinn)jinns[i]);
			}
		}
		listAllMyJinn.Sort(new NGCItemJinnHighTotalPointComparer());
	}
}
