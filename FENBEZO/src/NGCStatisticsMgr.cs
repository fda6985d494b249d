/*
 * Reports gameplay, currency, social and shop events to Tapjoy analytics and MAT measurement, and
 * runs a queue of Tapjoy placements shown one at a time. A lazily created singleton performs MAT
 * setup on first access. The placement queue and the Tapjoy event handlers are set up only on the
 * first ShowPlacement call. Most senders tag events with a level string from GetLv or a progress
 * string from GetStage, read from other managers at call time. ShowNextPlacement and the Tapjoy
 * callbacks share the current placement, the showing flag and the pending close callback; each
 * ending callback clears the flag, runs the callback and advances the queue.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using MATSDK;

using TapjoyUnity;

public class NGCStatisticsMgr {
	/// <summary>
	/// One queued placement request: Name is passed to TJPlacement.CreatePlacement, and FuncEnd
	/// runs when that placement finishes or cannot be created.
	/// </summary>
	struct Placement {
		public string Name;
		public DefineNGCGamePlay.FUNC_DEFAULT FuncEnd;

		public Placement(string name, DefineNGCGamePlay.FUNC_DEFAULT func) {
			Name = name;
			FuncEnd = func;
		}
	};

	/// <summary>
	/// Backing field of the singleton; only the Instance getter assigns it.
	/// </summary>
	private static volatile NGCStatisticsMgr instance;

	/// <summary>
	/// Placement last created by ShowNextPlacement; HandlePlacementRequestSuccess compares names
	/// against it so only the current request shows content.
	/// </summary>
	TJPlacement m_placement;
	/// <summary>
	/// Set when a placement is created and requested; cleared when the request fails, the content
	/// is dismissed, a request succeeds without showable content, or MissingPlacementHandler runs.
	/// </summary>
	bool m_bShowPlacement;
	/// <summary>
	/// FIFO queue of pending placements; it stays null until the first ShowPlacement, which is how
	/// ShowPlacement decides to call InitPlacement.
	/// </summary>
	List<Placement> m_listPlacement;
    /// <summary>
    /// Close callback of the placement in progress; the ending handlers invoke it once and then
    /// null it.
    /// </summary>
    DefineNGCGamePlay.FUNC_DEFAULT m_funcPlacementClose;
    
	/// <summary>
	/// Private so that the Instance getter is the only way to create the manager.
	/// </summary>
	NGCStatisticsMgr() {}

	/// <summary>
	/// Creates the manager on first access and runs Init right after, so the MAT setup runs once
	/// per created instance; placement setup is deferred to ShowPlacement.
	/// </summary>
	public static NGCStatisticsMgr Instance{
		get{
			if (instance == null) {
				instance = new NGCStatisticsMgr();
				Init();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Configures the MAT binding with advertiser credentials, package name and Facebook event
	/// logging flags, starts a deferred deep-link check with a timeout of 750, and enables
	/// automatic in-app purchase measurement.
	/// </summary>
	private static void Init()
	{
        // initialize MAT
        MATBinding.Init( "YOUR_MAT_ADVERTISER_ID", "YOUR_MAT_CONVERSION_KEY" );
        MATBinding.SetPackageName("com.cyletix.bratevia");

        MATBinding.SetFacebookEventLogging(true, false);

        MATBinding.CheckForDeferredDeeplinkWithTimeout(750);
        
        // Auto-track in-app purchases.
        MATBinding.AutomateIapEventMeasurement(true);
	}

	/// <summary>
	/// Creates the placement queue and subscribes this instance's handlers to the static Tapjoy
	/// events; ShowPlacement calls it only while the queue is null, so the handlers are attached
	/// once.
	/// </summary>
	void InitPlacement()
	{
		m_listPlacement = new List<Placement>();

		TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
		TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
		TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
        TJPlacement.OnContentReady += HandlePlacementContentReady;
		TJPlacement.OnContentShow += HandlePlacementContentShow;
		TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;

		Tapjoy.OnViewDidClose += HandleViewDidClose;

        Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;
	}

	/// <summary>
	/// Builds a progress tag from the last open story map, then looks up its MapID in the map-open
	/// list: SubType 2, StageNo 7 gives "2-7Map" when the lookup finds an entry and "2-7Map(End)"
	/// when it returns null.
	/// </summary>
	string GetStage(){
		NGCMap lastMap = NGCMapMgr.Instance.GetLastOpenStoryMap();
		
		DBMapOpen dbMapOpen = new DBMapOpen();
		dbMapOpen.MapID = lastMap.MapID;
		DBMapOpen mapOpen = NGCDataMgr.Instance.DBNMapOpenListB.Get(dbMapOpen, new DBMapOpenComparer());
		if(mapOpen == null)
			return string.Format("{0}-{1}Map(End)", lastMap.SubType, lastMap.StageNo);
		else
			return string.Format("{0}-{1}Map", lastMap.SubType, lastMap.StageNo);
	}

	/// <summary>
	/// Formats the current character level, marking the cap: level 30 with a maximum of 30 gives
	/// "30Lv(Max)", otherwise "30Lv".
	/// </summary>
	string GetLv(){
		if(NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterLvMax == NGCCharacterMgr.Instance.ChaInfo.Level)
			return string.Format("{0}Lv(Max)", NGCCharacterMgr.Instance.ChaInfo.Level);
		else
			return string.Format("{0}Lv", NGCCharacterMgr.Instance.ChaInfo.Level);
	}

	/// <summary>
	/// Sends each funnel step at most once per UID on this device. The key combines the enum's
	/// integer value and the UID; GetInt returns 0 for a missing key, so the first call sends and
	/// stores -1, and later calls skip. Save writes the marker out so it persists.
	/// </summary>
	public void Send_NewUserFunnel(DefineStatistics.NewUserFunnel_Event eEvent)
	{
		string key = string.Format("NewUserFunnel-{0}_{1}", (int)eEvent, NGCGameDocument.Instance.UID);
		int nCnt = PlayerPrefs.GetInt(key);

        if (nCnt != -1)
        {
            Tapjoy.TrackEvent(DefineStatistics.Category.NewUserFunnel.ToString(), eEvent.ToString(), 1);
			
			PlayerPrefs.SetInt(key, -1);
			PlayerPrefs.Save();
        }
	}

	/// <summary>
	/// Always sets the Tapjoy user ID first, even when the funnel event itself was already sent. It
	/// then uses the same once-only PlayerPrefs marker as Send_NewUserFunnel, with a fixed key part
	/// instead of an enum value.
	/// </summary>
	public void Send_NewUserFunnel_WelvivikCode(string welvivikCode)
	{
		SetCohort_UserID(welvivikCode);

		string key = string.Format("NewUserFunnel-{0}_{1}", "Toy_Login_NPSN", NGCGameDocument.Instance.UID);
		int nCnt = PlayerPrefs.GetInt(key);

		if(nCnt != -1) {
			Tapjoy.TrackEvent(DefineStatistics.Category.NewUserFunnel.ToString(), "Toy Login(NPSN)", 1);
			PlayerPrefs.SetInt(key, -1);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Clears the Tapjoy user ID by passing an empty string.
	/// </summary>
	public void Send_Npsn_LogOut()
	{
		SetCohort_UserID(string.Empty);
	}

	public void Send_Currency_Get_Mstone(DefineStatistics.Currency_Get_Mstone_Parameter eParameter, long nGetMStone)
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Get_Mstone.ToString(), "Get_Mstone_Free",  eParameter.ToString(), null, nGetMStone);
	}

	/// <summary>
	/// The second parameter depends on the source: a level string for StoryMode_Lv, a stage string
	/// for story stage, defense mode and special dungeon rewards, and null for everything else.
	/// </summary>
	public void Send_Currency_Get_Gold(DefineStatistics.Currency_Get_Gold_Parameter eParameter, long nGetGold)
	{
		string strPar2;
		if (eParameter == DefineStatistics.Currency_Get_Gold_Parameter.StoryMode_Lv) {
			strPar2 = GetLv();
		}
		else if (eParameter == DefineStatistics.Currency_Get_Gold_Parameter.StoryMode_Stage || eParameter == DefineStatistics.Currency_Get_Gold_Parameter.DefenseMode || eParameter == DefineStatistics.Currency_Get_Gold_Parameter.SpecialDungeon) {
			strPar2 = GetStage();
		}
		else {
			strPar2 = null;
		}

		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Get_Gold.ToString(), "Get_Gold_Free", eParameter.ToString(), strPar2, nGetGold);
	}
	
	/// <summary>
	/// Builds "Sales_" plus a suffix for the sold item's type and reports SellGold against the
	/// current stage. Summon scrolls are split by reward type, and any reward other than weapon or
	/// armor is labelled Jinn. Unlisted item types are sent as plain "Sales_".
	/// </summary>
	public void Send_Currency_Get_Gold_Item_Sell(NGCItem item)
	{
		string strItemName = "Sales_";
		
		if(DefineNGCGamePlay.ITEM_TYPE.WEAPON == item.ItemType)
			strItemName += "Weapon";
		else if(DefineNGCGamePlay.ITEM_TYPE.ARMOR == item.ItemType)
			strItemName += "Armor";
		else if(DefineNGCGamePlay.ITEM_TYPE.JINN == item.ItemType)
			strItemName += "Jinn";
		else if(DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL == item.ItemType)
		{
			if(DefineNGCGamePlay.ITEM_TYPE.WEAPON == ((NGCItemSummon)item).RewardItemType)
				strItemName += "Summon_Scroll_Weapon";
			else if(DefineNGCGamePlay.ITEM_TYPE.ARMOR == ((NGCItemSummon)item).RewardItemType)
				strItemName += "Summon_Scroll_Armor";
			else
				strItemName += "Summon_Scroll_Jinn";
		}
		else if(DefineNGCGamePlay.ITEM_TYPE.GEM == item.ItemType)
			strItemName += "Dust";
		else if(DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE == item.ItemType)
			strItemName += "Token";
		else if(DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE == item.ItemType)
			strItemName += "EnchantStone";
		else if(DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL == item.ItemType)
			strItemName += "Medal";

		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Get_Gold.ToString(), "Get_Gold_Free", strItemName, GetStage(), item.SellGold);
	}

	/// <summary>
	/// Maps the map type to a potion label; map types other than story, defense and world return
	/// without sending anything.
	/// </summary>
	void Send_Currency_Use_Gold_Potion(DefineNGCGamePlay.MAP_TYPE eType, string para2, int value)
	{
		string potionType;
		if(eType == DefineNGCGamePlay.MAP_TYPE.STORY)
			potionType = "Storymode_Potion";
		else if(eType == DefineNGCGamePlay.MAP_TYPE.DEFENSE)
			potionType = "Defense_Potion";
		else if(eType == DefineNGCGamePlay.MAP_TYPE.WORLD)
			potionType = "Raid_Potion";
		else
			return;

		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "Use_Portion", potionType, para2, value);
	}

	/// <summary>
	/// Reads the local cash-buff list and reports one gold-use event per buff, skipping tutorial
	/// buffs. IngamePlayBuffID 1, 2 and 3 route to the health, recovery and awakening senders;
	/// other IDs and a null list send nothing.
	/// </summary>
	public void TapJoyChekPotion(DefineNGCGamePlay.MAP_TYPE eType)
	{
		NGCCashBuffData[] bufflist = NGCCharacterMgr.Instance.CashBuff.getCashBuffDataList(DefineNGCGamePlay.CASH_BUFF_TYPE.LOCAL, true);

		if(bufflist!=null)
		{
			foreach(NGCCashBuffData data in bufflist)
			{
				if(data.isTutorial)
				{
					continue;
				}

				if(data.IngamePlayBuffID == 1)
					Send_Currency_Use_Gold_Potion_UseHealth(eType, data.gold);
				else if(data.IngamePlayBuffID == 2)
					Send_Currency_Use_Gold_Potion_Recovery(eType, data.gold);
				else if(data.IngamePlayBuffID == 3)
					Send_Currency_Use_Gold_Potion_Awakening(eType, data.gold);
			}
		}
	}

	public void Send_Currency_Use_Gold_Potion_UseHealth(DefineNGCGamePlay.MAP_TYPE eType, int nUseGold)
	{
		Send_Currency_Use_Gold_Potion(eType, "Health Potion", nUseGold);
	}

	public void Send_Currency_Use_Gold_Potion_Recovery(DefineNGCGamePlay.MAP_TYPE eType, int nUseGold)
	{
		Send_Currency_Use_Gold_Potion(eType, "Recovery Potion", nUseGold);
	}

	public void Send_Currency_Use_Gold_Potion_Awakening(DefineNGCGamePlay.MAP_TYPE eType, int nUseGold)
	{
		Send_Currency_Use_Gold_Potion(eType, "Awakening Potion", nUseGold);
	}

	/// <summary>
	/// Only armor and weapons are reported. Two events are sent: one against the enchant tier and
	/// one against the stage. Enchant 5 with an EnchantMax of 5 gives "Enchant_Tier_5(Max)".
	/// </summary>
	public void Send_Currency_Use_Gold_Enchant(NGCItemEquip item, int nGold)
	{
		string itemType = null;
		if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
			itemType = string.Format("Armor_Tier{0}",item.StarGrade);
		else if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
			itemType = string.Format("Weapon_Tier{0}",item.StarGrade);
		else
			return;
		
		string enchantType = string.Format("Enchant_Tier_{0}",item.Enchant.ToString());
		if(item.Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
			enchantType += "(Max)";
		
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "EnchantCost(vs.Enchant_Tier)", itemType, enchantType, nGold);

		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "Enchant_Cost(vs.Stage)", itemType, GetStage(), nGold);
	}

	/// <summary>
	/// Only armor and weapons are reported, once against the level string and once against the
	/// stage string.
	/// </summary>
	public void Send_Currency_Use_Gold_EnchantLimitUp(NGCItem item, int nGold)
	{
		string itemType = null;
		if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
			itemType = string.Format("Armor_Tier{0}",item.StarGrade);
		else if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
			itemType = string.Format("Weapon_Tier{0}",item.StarGrade);
		else
			return;

		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "Enchant_Chance_Increase_Cost(vs.Level)", itemType, GetLv(), nGold);
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "Enchant_Chance_Increase_Cost(vs.Stage)", itemType, GetStage(), nGold);
	}

	/// <summary>
	/// Like the enchant senders but also covers Jinn, and the labels carry an "OptionChg_" prefix.
	/// </summary>
	public void Send_Currency_Use_Gold_OptionChange(NGCItem item, int nGold)
	{
		string itemType = null;
		if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
			itemType = string.Format("OptionChg_Armor_Tier{0}",item.StarGrade);
		else if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
			itemType = string.Format("OptionChg_Weapon_Tier{0}",item.StarGrade);
		else if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
			itemType = string.Format("OptionChg_Jinn_Tier{0}",item.StarGrade);
		else
			return;

		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "Option_Chg_Cost(vs.Level)", itemType, GetLv(), nGold);
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "Option_Chg_Cost(vs.Stage)", itemType, GetStage(), nGold);
	}

	/// <summary>
	/// itemResult is the item after evolution, so the source tier is StarGrade-1. An armor result
	/// at StarGrade 4 gives "Evolve_Armor_Tier3_to_4". Both events share the name "EvolveCost" and
	/// differ only in their second parameter, level or stage.
	/// </summary>
	public void Send_Currency_Use_Gold_Evolve(NGCItem itemResult, int nGold)
	{
		string itemType = null;
		if(itemResult.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
			itemType = string.Format("Evolve_Armor_Tier{0}_to_{1}",itemResult.StarGrade-1, itemResult.StarGrade);
		else if(itemResult.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
			itemType = string.Format("Evolve_Weapon_Tier{0}_to_{1}",itemResult.StarGrade-1, itemResult.StarGrade);
		else if(itemResult.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
			itemType = string.Format("Evolve_Jinn_Tier{0}_to_{1}",itemResult.StarGrade-1, itemResult.StarGrade);
		else if(itemResult.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM)
			itemType = string.Format("Evolve_Dust_Tier{0}_to_{1}",itemResult.StarGrade-1, itemResult.StarGrade);
		else if(itemResult.ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE)
			itemType = string.Format("Evolve_Token_Tier{0}_to_{1}",itemResult.StarGrade-1, itemResult.StarGrade);
		else
			return;
		
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "EvolveCost", itemType, GetLv(), nGold);
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Gold.ToString(), "EvolveCost", itemType, GetStage(), nGold);
	}
    
	/// <summary>
	/// Summon types other than private and friend send a null first parameter; the tier comes from
	/// StarGrade.
	/// </summary>
	public void Send_Item_Get_Paper(NGCItemSummon item)
	{
		string EventName;
		if(DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE == item.SUMMON_TYPE)
			EventName = "Get_Paper";
		else if(DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND == item.SUMMON_TYPE)
			EventName = "Get_Paper_Friend";
		else
			EventName = null;

		Tapjoy.TrackEvent(DefineStatistics.Category.Item.ToString(), "Paper&Essence", EventName, string.Format("Tier{0}",item.StarGrade), 0);
	}
	
	public void Send_Item_Complete_Paper(NGCItemSummon item)
	{
		string EventName;
		if(DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE == item.SUMMON_TYPE)
			EventName = "SummonComplete_Paper";
		else if(DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND == item.SUMMON_TYPE)
			EventName = "SummonComplete_Paper_Friend";
		else
			EventName = null;
		
		Tapjoy.TrackEvent(DefineStatistics.Category.Item.ToString(), "Paper&Essence", EventName, string.Format("Tier{0}",item.StarGrade), 0);
	}

	public void Send_Scenario_StoryMode_Enter(NGCMap item)
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "StoryMode", string.Format("Storymode_{0}_{1}",item.SubType, item.StageNo), "Enter" , 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "StoryMode(vs.Level)", string.Format("Storymode_{0}_{1}",item.SubType, item.StageNo), GetLv(), 0);
	}

	/// <summary>
	/// A clear reports play time plus gold and raid-key reward totals as named values. A failure
	/// reports only play time, with the other two names null and values 0.
	/// </summary>
	public void Send_Scenario_StoryMode_End(NGCMap item, bool bClear, long nPlayItem_Second, long nClearGetGold=0, long nClearGetRaidKey=0)
	{
		if(bClear)
			Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "StoryMode", string.Format("Storymode_{0}_{1}",item.SubType, item.StageNo), "Clear", "PlayTime(Second)", nPlayItem_Second, "GoldRewardSum", nClearGetGold, "RkeyRewardSum", nClearGetRaidKey);
		else
			Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "StoryMode", string.Format("Storymode_{0}_{1}",item.SubType, item.StageNo), "Fail", "PlayTime(Second)", nPlayItem_Second, null, 0, null , 0);
	}

    /// <summary>
    /// Sends three events; the level and stage variants put that string in the first parameter
    /// slot, not the second.
    /// </summary>
    public void Send_Scenario_TowerOfAuthority(bool bWin)
    {
        string strPar1 = bWin ? "Win" : "Lose";
        Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "TowerOfAuthority", strPar1, null, 0);
        Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "TowerOfAuthority(vs.Level)", GetLv(), null, 0);
        Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "TowerOfAuthority(vs.Stage)", GetStage(), null, 0);
    }
	
	public void Send_Scenario_DefenseMode_Enter(int floor)
	{
		// Floor 100 is tagged as the maximum, "DefenseBF_100(Max)"; any other floor, such as 37,
		// gives "DefenseBF_37".
		string par1 = floor == 100 ? "DefenseBF_100(Max)" : "DefenseBF_" + floor;
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "DefenseMode", par1, "Enter", 0);
	}

	public void Send_Scenario_DefenseMode_Fail(int floor)
	{
		string par1 = floor == 100 ? "DefenseBF_100(Max)" : "DefenseBF_" + floor;
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "DefenseMode", par1, "Fail", 0);

		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "DefenseMode_Fail(vs.Level)", par1, GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "DefenseMode_Fail(vs.Stage)", par1, GetStage(), 0);
	}
	
	public void Send_Scenario_RaidMode_End(NGCMap map, bool bClear)
	{
		string par1 = string.Format("RaidMode_{0}", map.SubType);
		string par2 = bClear ? "Clear" : "Fail";
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "RaidMode", par1, par2, 0);
	}

	public void Send_Scenario_RaidMode_Enter(NGCMap map)
	{
		string par1 = string.Format("RaidMode_{0}", map.SubType);
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "RaidMode(vs.Level)", par1, GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "RaidMode(vs.Stage)", par1, GetStage(), 0);
	}

	/// <summary>
	/// Ignores maps that are not of the special type; SubType 1 is labelled "Rabbit" and every
	/// other subtype "Mole".
	/// </summary>
	public void Send_Scenario_SpecialMode_Enter(NGCMap mapSpecial)
	{
		if(mapSpecial.MapType != DefineNGCGamePlay.MAP_TYPE.SPECAIL)
			return;

		string par1 = (mapSpecial.SubType == 1) ? "Rabbit" : "Mole";
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "SpecialMode(vs.Level)", par1, GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "SpecialMode(vs.Stage)", par1, GetStage(), 0);
	}
	
	public void Send_Scenario_PvP_Enter_Friend()
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "PVP(vs.Level)", "PVP_Friend", GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "PVP(vs.Stage)", "PVP_Friend", GetStage(), 0);
	}
	
	public void Send_Scenario_PvP_Enter_Individual()
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "PVP(vs.Level)", "PVP_Individual", GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Scenario.ToString(), "PVP(vs.Stage)", "PVP_Individual", GetStage(), 0);
	}

	/// <summary>
	/// The friend count is the length of ArrayDelegateCardInfo, or 0 when that array is null, and
	/// is sent as the first parameter.
	/// </summary>
	public void Send_Social_Friend_LvUp()
	{
		int nFriendCnt = 0;
		if(NGCCharacterMgr.Instance.ChaFriend.ArrayDelegateCardInfo != null)
			nFriendCnt = NGCCharacterMgr.Instance.ChaFriend.ArrayDelegateCardInfo.Length;

		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Friends(vs.Level)", nFriendCnt.ToString(), GetLv(), 0);
	}

	/// <summary>
	/// Reports only when the cleared map is a story map that matches the last open story map by
	/// SubType and StageNo; any other clear sends nothing.
	/// </summary>
	public void Send_Social_Friend_OpenStoryMode(NGCMap clearMap)
	{
		if(clearMap.MapType != DefineNGCGamePlay.MAP_TYPE.STORY)
			return;

		NGCMap lastOpenMap = NGCMapMgr.Instance.GetLastOpenStoryMap();
		if(lastOpenMap.SubType != clearMap.SubType || lastOpenMap.StageNo != clearMap.StageNo)
			return;

		int nFriendCnt = 0;
		
		if(NGCCharacterMgr.Instance.ChaFriend.ArrayDelegateCardInfo != null)
			nFriendCnt = NGCCharacterMgr.Instance.ChaFriend.ArrayDelegateCardInfo.Length;
		
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Friends(vs.Stage)", nFriendCnt.ToString(), GetStage(), 0);
	}
	
	public void Send_Social_Guild(DefineStatistics.Social_Guild_Parameter ePar1)
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Guild(vs.Level)",  ePar1.ToString(), GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Guild(vs.Stage)",  ePar1.ToString(), GetStage(), 0);
	}
	public void Send_Social_Summon_Friend_Request()
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Summon_Scroll(vs.Level)", "Request_Number_Sum_Friend", GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Summon_Scroll(vs.Stage)", "Request_Number_Sum_Friend", GetStage(), 0);
	}

	public void Send_Social_Summon_Friend_Accept()
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Summon_Scroll(vs.Level)", "Accept_Number_Sum_Friend", GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Summon_Scroll(vs.Stage)", "Accept_Number_Sum_Friend", GetStage(), 0);
	}
	
	public void Send_Social_Friend(DefineStatistics.Social_Friend_Parameter eParameter1)
	{
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Friends(vs.Level)", eParameter1.ToString(), GetLv(), 0);
		Tapjoy.TrackEvent(DefineStatistics.Category.Social.ToString(), "Friends(vs.Stage)", eParameter1.ToString(), GetStage(), 0);
	}
	
	/// <summary>
	/// Sends one event per entry in Category, so Parameter2 and CustomEvent must hold at least as
	/// many entries. Parameter2[i] equal to 1 selects the level string, and any other value selects
	/// the stage string. Mstone and gold purchases report item count plus bonus. Other categories
	/// report RealCost cast to int and skip the entry when CostType is 3.
	/// </summary>
	public void Send_CashShop(DBCashShop dbCashShop)
	{
		if(dbCashShop == null)
			return;

		for(int i = 0; i < dbCashShop.Category.Count; ++i)
		{
			string strPar2;
			if(dbCashShop.Parameter2[i] == 1)
				strPar2 = GetLv();
			else
				strPar2 = GetStage();

			int nCost;
			if(dbCashShop.Category[i] == (int)DefineStatistics.Category.Currency_Buy_Mstone || 
			   dbCashShop.Category[i] == (int)DefineStatistics.Category.Currency_Buy_Gold)
			{
				nCost = dbCashShop.SaleItemCnt + dbCashShop.SaleItemBonusCnt;
			}
			else
			{
				if(dbCashShop.CostType == 3)
					continue;

				nCost = (int)dbCashShop.RealCost;
			}
			
			Tapjoy.TrackEvent(((DefineStatistics.Category)dbCashShop.Category[i]).ToString(), dbCashShop.CustomEvent[i], dbCashShop.Parameter1, strPar2, nCost);
		}
	}
	
	/// <summary>
	/// Skips the warrior class. The price comes from AddCharCost in the character table, or 0 when
	/// the class has no row. The map manager is initialised and loaded with the web result's clear
	/// data before GetStage runs near the end, and Clear resets it afterwards.
	/// </summary>
	public void Send_CashShop_GetCharacter(DefineNGCGamePlay.CHARACTER_CLASS eClass, NGCWCFWebResultCharacterAdd webData)
	{
		if(eClass == DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR)
			return;

		DBCharacter dbChar = NGCDataMgr.Instance.DBNCharacterDic.Get((int)eClass);
		int nPrice = 0;
		if(dbChar != null) {
			nPrice = dbChar.AddCharCost;
		}

		NGCMapMgr.Instance.Initialize();
		// 클리어한 맵 등록 및 스타 정보 변경
		if (webData.ClearMapInfos != null) {
			for( int i=0; i<webData.ClearMapInfos.Length; ++i ) {
				// 클리어 정보 기본 설정 
				int MakedMapID = -1 ;
				// Keys arrive as values converted with Convert.ToInt32; a missing map leaves
				// MakedMapID at -1 and the entry is skipped.
				NGCMap map = NGCMapMgr.Instance.GetMap(Convert.ToInt32(webData.ClearMapInfos[i].Key));
				 if ( map != null )
					 MakedMapID = map.MapID;
				if ( MakedMapID != -1 ) {
					NGCMap clearMap = NGCMapMgr.Instance.GetMap(MakedMapID);
					clearMap.SetStarCount( webData.ClearMapInfos[i].Value, false );
				}
			}
		}

		// WOMAN_WARRIOR is labelled "ChainM"; any other non-warrior class is labelled "WandM".
		string par1 = (eClass == DefineNGCGamePlay.CHARACTER_CLASS.WOMAN_WARRIOR) ? "ChainM" : "WandM";

		int Lv = 0;
		// Takes the level of the first owned character whose Job is 1, leaving 0 when there is
		// none. A level of 30 at a cap of 30 gives "Lv30 (MAxLv)".
		for(int i =0; i<NGCCharacterMgr.Instance.MyCharacterList.Length; ++i){
			if( NGCCharacterMgr.Instance.MyCharacterList[i].Job == 1 ){
				Lv = NGCCharacterMgr.Instance.MyCharacterList[i].Level;
				break;
			}
		}

		string par2 = string.Format("Lv{0}", Lv);
		
		if( Lv == NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterLvMax )
			par2 += " (MAxLv)";
		
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Mstone.ToString(), "Use_Mstone_GetCharac(vs.Level)", par1, par2, nPrice);
		Tapjoy.TrackEvent(DefineStatistics.Category.Currency_Use_Mstone.ToString(), "Use_Mstone_GetCharac(vs.Stage)", par1, GetStage(), nPrice);
		
		NGCMapMgr.Instance.Clear();
	}
	
	/// <summary>
	/// Returns quietly when the cash-shop table is not loaded or the product ID has no entry.
	/// </summary>
	public void Send_CashShop(int productID)
	{
		if(NGCDataMgr.Instance.DBNCashShopDic == null)
			return;
		
		DBCashShop dbCashShop = NGCDataMgr.Instance.DBNCashShopDic.Get(productID);
		if(dbCashShop != null)
			Send_CashShop(dbCashShop);
	}

	/// <summary>
	/// Collects the jobs of the existing non-null characters, appends the new job and picks a label
	/// for cohort slot 1 by count. With two jobs, only the orders [1,2] and [1,3] are labelled. Any
	/// other pair, or more than three jobs, sends an empty string.
	/// </summary>
	public void SetCohort_Have_Character(int job)
	{
		string strValue = string.Empty;

		List<int> list = new List<int>();
		foreach(NGCWCFWebAPICharacterVo jobInfo in NGCCharacterMgr.Instance.MyCharacterList)
		{
			if(jobInfo != null)
				list.Add((int)jobInfo.Job);
		}

		list.Add(job);

		if(list.Count == 1) {
			strValue = "1.sword master";
		}
		else if(list.Count == 2) {
			if(list[0]==1 && list[1]==2)
				strValue = "2.sword master, chain master";
			if(list[0]==1 && list[1]==3)
				strValue = "3.sword master, wand master";
		}
		else if(list.Count == 3) {
			strValue = "4.sword master, chain master, wand master";
		}

		Tapjoy.SetUserCohortVariable(1, strValue);
	}
	
	/// <summary>
	/// Grades 1 to 3 map to labels for cohort slot 2; any other grade sends an empty string.
	/// </summary>
	public void SetCohort_Vip(int grade)
	{
		string strValue = string.Empty;
		switch(grade)
		{
		case 1:
			strValue = "Non";
			break;
		case 2:
			strValue = "VIP";
			break;
		case 3:
			strValue = "VVIP";
			break;
		}
		
		Tapjoy.SetUserCohortVariable(2, strValue);
	}

	/// <summary>
	/// Only story maps set cohort slot 3, bucketed by SubType and StageNo. SubType 1 always gives
	/// "1-1 ~ 1-49", and SubType 4 with StageNo 30 gives "4-25 ~ 4-36". Other subtypes, or a
	/// SubType 4 stage above 49, set nothing.
	/// </summary>
	public void SetCohort_Story_Fail(NGCMap map)
	{
		if(map.MapType != DefineNGCGamePlay.MAP_TYPE.STORY){
			return;
		}

		if(map.SubType == 1) {
			Tapjoy.SetUserCohortVariable(3, "1-1 ~ 1-49");
			return ;
		}
		if(map.SubType == 2) {
			if(map.StageNo<25)
				Tapjoy.SetUserCohortVariable(3, "2-1 ~ 2-24");
			else
				Tapjoy.SetUserCohortVariable(3, "2-25 ~ 2-49");
			return ;
		}
		if(map.SubType == 3) {
			if(map.StageNo<25)
				Tapjoy.SetUserCohortVariable(3, "3-1 ~ 3-24");
			else
				Tapjoy.SetUserCohortVariable(3, "3-25 ~ 3-49");
			return ;
		}
		if(map.SubType == 4){
			if(map.StageNo<13)	
				Tapjoy.SetUserCohortVariable(3, "4-1 ~ 4-12");
			else if( 13<= map.StageNo && map.StageNo<=24)
				Tapjoy.SetUserCohortVariable(3, "4-13 ~ 4-24");
			else if( 25<= map.StageNo && map.StageNo<=36)
				Tapjoy.SetUserCohortVariable(3, "4-25 ~ 4-36");
			else if( 37<= map.StageNo && map.StageNo<=49)
				Tapjoy.SetUserCohortVariable(3, "4-37 ~ 4-49");
			return ;
		}
	}
	
	/// <summary>
	/// Account codes 101, 103 and 1 get their own labels in cohort slot 4; every other code is
	/// reported as "Guest".
	/// </summary>
	public void SetCohort_Account(int account)
	{
		string strValue = string.Empty;
		switch(account)
		{
		case 101:	strValue = "Facebook";	break;
		case 103:	strValue = "GooglePlus";	break;
		case 1:		strValue = "Cyletix";	break;
		default:	strValue = "Guest";	break;
		}
		
		Tapjoy.SetUserCohortVariable(4, strValue);
	}

	/// <summary>
	/// Buckets the cumulative payment count for cohort slot 5: 10 gives "8~14", 50 falls in the
	/// wider "36~72" range, and anything past 99 lands in the final else.
	/// </summary>
	public void SetCohort_Cumulative_Payment_Count(int nCount)
	{
		string par = null;
		if(nCount == 0)
			par = "0";
		else if(1 <= nCount && nCount <= 7)
			par = "1~7";
		else if(8 <= nCount && nCount <= 14)
			par = "8~14";
		else if(15 <= nCount && nCount <= 21)
			par = "15~21";
		else if(22 <= nCount && nCount <= 28)
			par = "22~28";
		else if(29 <= nCount && nCount <= 35)
			par = "29~35";
		else if(36 <= nCount && nCount <= 72)
			par = "36~72";
		else if(73 <= nCount && nCount <= 99)
			par = "73~99";
		else
			par = "100~";

		Tapjoy.SetUserCohortVariable(5, par);
	}

	public void SetCohort_FriendCnt(int cnt)
	{
		Tapjoy.SetUserFriendCount(cnt);
	}

	public void SetCohort_UserID(string strUserId)
	{
		Tapjoy.SetUserID(strUserId);
	}

	public void SetCohort_UserLv(int Lv)
	{
		Tapjoy.SetUserLevel(Lv);
	}

    /// <summary>
    /// Uses the enum name as the event name and its integer value as the id. Content download start
    /// and end share the content type "Event", and every other value uses its own name.
    /// </summary>
    public void Send_Mat(DefineStatistics.Mat eEvent)
    {
        MATEvent evt = new MATEvent( eEvent.ToString() );

        evt.id          = (int)eEvent;
        if ( DefineStatistics.Mat.Content_DL_Start == eEvent || DefineStatistics.Mat.Content_DL_End == eEvent ) {
            evt.contentType = "Event";
        }
        else {
            evt.contentType = eEvent.ToString();
        }        
		
        // MAT measurement calls
        MATBinding.MeasureEvent( evt );
    }

    /// <summary>
    /// Sets the MAT user ID before measuring, so the login event is sent after the ID is in place.
    /// </summary>
    public void Send_Mat_Login( string welvivikCode )
    {
        MATBinding.SetUserId( welvivikCode );

        MATEvent evt = new MATEvent( DefineStatistics.Mat.Login.ToString() );
        evt.id = 933320116;
        evt.contentType = "Login";
        MATBinding.MeasureEvent( evt );
    }

	/// <summary>
	/// Measures a purchase with the given reference ID, receipt, revenue and currency under a fixed
	/// event id.
	/// </summary>
	public void Send_Mat_Purchase( string advertiserRefId, string receipt, double revenue, string currencyCode)
    {
        MATEvent evt = new MATEvent( DefineStatistics.Mat.purchase.ToString() );
        evt.id              = 933320130;
        evt.advertiserRefId = advertiserRefId;
        evt.currencyCode    = currencyCode;
        evt.receipt         = receipt;
        evt.revenue         = revenue;
        evt.contentType     = "Purchase";
        MATBinding.MeasureEvent( evt ); 
    }

    /// <summary>
    /// Forwards to Tapjoy.TrackPurchase; campaignId defaults to null.
    /// </summary>
    public void Send_Tapjoy_Purchase(string productId, string currencyCode, double productPrice, string campaignId = null)
    {
        Tapjoy.TrackPurchase(productId, currencyCode, productPrice, campaignId);
    }

	/// <summary>
	/// Assumes ShowPlacement has already created the queue. While a placement is flagged as showing
	/// and the statistics progress object is active, this returns and leaves the queue alone.
	/// Otherwise it runs any pending close callback, then pops entries until one creates
	/// successfully. That entry is requested and its callback stored. Entries whose creation
	/// returns null run their callback at once and are dropped, and an empty queue does nothing.
	/// </summary>
	public void ShowNextPlacement()
	{
		if(m_bShowPlacement) {
			if(BSModalDlgMgr.root.ProgressStatistics.activeInHierarchy)
				return;

			if(m_funcPlacementClose != null)
				m_funcPlacementClose();
		}

		while(m_listPlacement.Count>0){
			m_placement = TJPlacement.CreatePlacement(m_listPlacement[0].Name);
			if(m_placement != null) {
				m_placement.RequestContent();
				m_funcPlacementClose = m_listPlacement[0].FuncEnd;
				m_listPlacement.RemoveAt(0);
				m_bShowPlacement = true;
				if(BSModalDlgMgr.root != null)
					BSModalDlgMgr.root.ShowProgress_Statistics(true);
				break;
			} else {
				if(m_listPlacement[0].FuncEnd != null)
					m_listPlacement[0].FuncEnd();
				m_listPlacement.RemoveAt(0);
			}
		}
	}

	/// <summary>
	/// Enqueues by enum name and tries to start it. When called twice in a row, the second request
	/// waits because the first set the flag and the progress object is active. It starts when a
	/// handler ends the first.
	/// </summary>
	public void ShowPlacement(DefineStatistics.Placement eType, DefineNGCGamePlay.FUNC_DEFAULT funcClose=null)
    {
		if (m_listPlacement == null)
			InitPlacement();

		Placement item = new Placement( eType.ToString(), funcClose );
		m_listPlacement.Add( item );

		ShowNextPlacement();
    }

    /// <summary>
    /// Shows content only when it is available and the name matches the current placement. Any
    /// other success is treated as finished: the flag clears, the progress indicator hides, the
    /// close callback runs once and the queue advances. Shown content ends in
    /// HandlePlacementContentDismiss.
    /// </summary>
    void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        if (placement.IsContentAvailable() && m_placement.GetName() == placement.GetName())
        {
            placement.ShowContent();
        }
        else
        {
			m_bShowPlacement = false;
			if(BSModalDlgMgr.root != null)
				BSModalDlgMgr.root.ShowProgress_Statistics(false);

			if(m_funcPlacementClose != null) {
				m_funcPlacementClose();
				m_funcPlacementClose = null;
			}

			ShowNextPlacement();
        }
    }

    /// <summary>
    /// Public way to end the current placement from outside. It follows the same steps as a failed
    /// request: clear the flag, hide the progress indicator, run the callback once and advance.
    /// </summary>
    public void MissingPlacementHandler()
    {
		m_bShowPlacement = false;
		if(BSModalDlgMgr.root != null)
			BSModalDlgMgr.root.ShowProgress_Statistics(false);

		if(m_funcPlacementClose != null) {
			m_funcPlacementClose();
			m_funcPlacementClose = null;
		}

		ShowNextPlacement();
    }

    /// <summary>
    /// A failed request ends the current placement the same way as a dismissal, so queued
    /// placements still run.
    /// </summary>
    void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
		m_bShowPlacement = false;
		if(BSModalDlgMgr.root != null)
			BSModalDlgMgr.root.ShowProgress_Statistics(false);
		
		if(m_funcPlacementClose != null) {
			m_funcPlacementClose();
			m_funcPlacementClose = null;
		}
		
		ShowNextPlacement();
    }

	/// <summary>
	/// Treats productId as an action code from the placement content. "GoShop" opens the lobby shop
	/// and closes the monthly and package panels when present. "GoAppReview" opens the app page,
	/// and "GoForum" opens an external forum page. "GoAccountLinked" works only when useWELVIVIK is
	/// set. An empty ID returns before the request is completed.
	/// </summary>
	void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId)
    {
		if (string.IsNullOrEmpty(productId))
		{
			return;
		}
		
		if (productId == "GoShop" && LobbyMgr.root != null)
		{
			LobbyMgr.root.BN_Shop();

			if(UIMonthlyProductPanel.root != null)
				UIMonthlyProductPanel.root.BN_OK();

			if(LobbyMgr.root.packageProductPanel != null)
				LobbyMgr.root.packageProductPanel.DisablePanel();

		}

		if (productId == "GoAppReview")
		{
			ComNGCApp.root.LinkToAppPage();
		}

		if (productId == "GoAccountLinked" && ComNGCApp.root.useWELVIVIK)
		{
			NPAccountMgr.Instance.InterlockLogin();
		}

		if (productId == "GoForum")
		{
			Application.OpenURL ("https://m.cyletix.example/forum/15");
		}
		
		// Tells the Tapjoy SDK the action request was handled, including for unrecognised codes.
		if (request != null)
		{
			request.Completed();
		}
	}

	/// <summary>
	/// Subscribed in InitPlacement; takes no action.
	/// </summary>
	void HandleViewDidClose(int viewType){
	}

	/// <summary>
	/// Subscribed in InitPlacement; readiness needs no handling here because showing is driven from
	/// HandlePlacementRequestSuccess.
	/// </summary>
	public void HandlePlacementContentReady(TJPlacement placement)
	{

	}

	public void HandlePlacementContentShow(TJPlacement placement)
	{
	}

	/// <summary>
	/// Normal end of a shown placement: clears the flag, hides the progress indicator, runs the
	/// close callback once, then starts the next queued placement.
	/// </summary>
	public void HandlePlacementContentDismiss(TJPlacement placement)
	{
		m_bShowPlacement = false;
		if(BSModalDlgMgr.root != null)
			BSModalDlgMgr.root.ShowProgress_Statistics(false);
		
		if(m_funcPlacementClose != null) {
			m_funcPlacementClose();
			m_funcPlacementClose = null;
		}
		
		ShowNextPlacement();
	}

	/// <summary>
	/// Subscribed in InitPlacement; connection results take no action.
	/// </summary>
	public void HandleConnectFailure(){

	}

	public void HandleConnectSuccess(){

	}
}
