using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataCashShopInfo
{
	public int StoryModeRevivalCashShopID;
	public int InventoryAddCashShopID;
	public int SummonInventoryAddCashShopID;
	public int UserCharacterNameChangeCashShopID;
	public int GuildNameChangeCashShopID;
	public int CreateWomanWarriorCashShopID;
	public int CreateWizardCashShopID;
	public int DayCount;
	public int MaxPackageStep;
	public int VIPStandardAmount;
	public int VVIPStandardAmount;
	public NGCDataCashShopCountryInfo defaultCountry = new NGCDataCashShopCountryInfo();
	public List<NGCDataCashShopCountryInfo> distributeCountry = new List<NGCDataCashShopCountryInfo>();

	// NGCDataMgr の CashShop 読み込みで StoryModeRevivalCashShopID の行が入る
	[NonSerialized]
	public DBCashShop StoryModeRevival;
}
