using System.Reflection;
using UnityEngine;
using Xunit;

// Lobby jobs on items (equip, sell, enchant, options, compose, upgrade, card level-up, medals):
// each screen's entry sends its request through NGCWCFWebMgr to the loopback web API; the reply's
// effect is read off the inventory, the currencies and the lobby's widgets (Lobby, in
// CharacterJobsTests.cs, builds the lobby).
public class ItemJobsTests
{
	static NGCItemStuff Stuff(string uid, int id, int amount, int sellGold)
	{
		DBMaterial row = new DBMaterial { ItemID = id, ItemType = (int)DefineNGCGamePlay.ITEM_TYPE.GEM, SellGold = sellGold, MaxAmmount = 999 };
		return new NGCItemStuff(new NGCWCFWebItemEtcVo { ID = id, ItemUID = uid, Amount = amount }, row);
	}

	[Fact]
	public void SellItem_SendsItemUID_AndReplySetsGoldAndRemovesItem()
	{
		Lobby.Start();
		NGCItemStuff gem = Stuff("gem-1", 7001, 3, 50);
		NGCCharacterMgr.Instance.InsertItem(gem);
		GameWeb.Replies["SellItem"] = req => "{\"ErrorCode\":0,\"Gold\":150}";
		UI_Item_Sell sell = LobbyMgr.root.UI_Sell;
		typeof(UI_Item_Sell).GetField("m_Item", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sell, gem);

		sell.BN_Sell();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 150);
		Lobby.AssertNoErrors();
		Assert.Equal("gem-1", GameWeb.LastRequest("SellItem").Value.GetProperty("ItemUIDs")[0].GetString());
		Assert.Null(NGCCharacterMgr.Instance.ChaInven.FindItem_UID("gem-1"));
	}

	static NGCItemWeapon Weapon(string uid, int optionChangeCost = 0)
	{
		DBEquipment row = new DBEquipment { ItemID = 3001, ItemType = 3, P_Attack_Min = 100, P_Attack_Max = 100, Grade = 1, StarGrade = 1, RequiredClass = 1, OptionChangeCost = optionChangeCost };
		return new NGCItemWeapon(new NGCWCFWebAPIUserWeaponVo { ID = 3001, ItemUID = uid, ExpendTryCount = 5, options = new NGCWCFWebAddOption[0] }, row);
	}

	// The enchant screen showing a sword, with stones and 1000 gold; the server answers an enchant with a success.
	static UI_Item_Enchan EnchantScreen(int stones, out NGCItemWeapon sword, out NGCItemStuff stone)
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax = 10;
		sword = Weapon("sword-3");
		stone = Stuff("stone-1", 7101, stones, 10);
		NGCCharacterMgr.Instance.InsertItem(sword);
		NGCCharacterMgr.Instance.InsertItem(stone);
		NGCCharacterMgr.Instance.SetGold(1000);
		GameWeb.Replies["EnchantItem"] = req => "{\"ErrorCode\":0,\"IsSuccess\":true}";
		UI_Item_Enchan enchan = LobbyMgr.root.UI_Enchan;
		Lobby.Fill(enchan, 2, "m_objWeapon", "m_objArmor", "m_laAttack", "m_laDefance", "m_laHp");
		enchan.Show(sword);
		return enchan;
	}

	[Fact]
	public void Inventory_LockItem_SendsLockAndReplyLocksItemAndSwapsButtons()
	{
		Lobby.Start();
		NGCItemWeapon sword = Weapon("sword-1");
		NGCCharacterMgr.Instance.InsertItem(sword);
		GameWeb.Replies["LockItem"] = req => "{\"ErrorCode\":0}";
		UI_Item_Info_Wearing info = LobbyMgr.root.UI_Info_Wearing;
		Lobby.Fill(info, 4, "m_laAddOpiton");
		info.Show(sword);

		info.BN_Lock();

		Lobby.RunUntil(() => sword.IsLock);
		Lobby.AssertNoErrors();
		Assert.True(GameWeb.LastRequest("LockItem").Value.GetProperty("IsLock").GetBoolean());
		Assert.True(info.m_bnUnLock.gameObject.activeSelf);
		Assert.False(info.m_bnLock.gameObject.activeSelf);
	}

	[Fact]
	public void OptionReroll_OptionGamblingThenChangeOption_ChargesGoldAndPutsNewOptionsOnItem()
	{
		Lobby.Start();
		NGCItemWeapon sword = Weapon("sword-2", 300);
		NGCCharacterMgr.Instance.InsertItem(sword);
		NGCCharacterMgr.Instance.SetGold(1000);
		ComNGCDBOption options = Lobby.Table<ComNGCDBOption>(NGCDataMgr.DATA_TYPE._9_Option);
		options.dataInfoList.Add(new NGCDBOption { OptionID = 5, NAME_TEXT_ID = 9005 });
		Lobby.Load(options);
		GameWeb.Replies["OptionGambling"] = req => "{\"ErrorCode\":0,\"Options\":[{\"id\":5,\"val\":12}]}";
		UI_Item_Info_Wearing info = LobbyMgr.root.UI_Info_Wearing;
		Lobby.Fill(info, 4, "m_laAddOpiton");
		info.Show(sword);

		Lobby.Fill(LobbyMgr.root.Inventory.UI_OptionChange, 4, "m_laOption");
		Lobby.Fill(LobbyMgr.root.Inventory.UI_OptionChangeResult, 4, "m_laPrevOption", "m_laCurrentOption");
		// The option-change screen's confirm runs the info screen's OptionChange.
		info.OptionChange();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 700);
		Lobby.AssertNoErrors();
		Assert.Equal("sword-2", GameWeb.LastRequest("OptionGambling").Value.GetProperty("ItemUID").GetString());
		UI_Item_OptionChangeResult result = LobbyMgr.root.Inventory.UI_OptionChangeResult;
		Assert.True(result.gameObject.activeSelf);

		// Keeping the new options: ChangeOption with Change=true puts them on the item.
		GameWeb.Replies["ChangeOption"] = req => "{\"ErrorCode\":0}";
		result.BN_SelectNowOption();

		Lobby.RunUntil(() => sword.AddOptions.Length == 1);
		Lobby.AssertNoErrors();
		Assert.True(GameWeb.LastRequest("ChangeOption").Value.GetProperty("Change").GetBoolean());
		Assert.Equal(5, sword.AddOptions[0]);
		Assert.Equal(12, sword.AddOptionValues[0]);
	}

	[Fact]
	public void Enchant_EnchantItem_SpendsStoneAndGold_AndSuccessRaisesEnchant()
	{
		UI_Item_Enchan enchan = EnchantScreen(1, out NGCItemWeapon sword, out NGCItemStuff stone);

		enchan.BN_Enchan_Start();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 800);
		Lobby.AssertNoErrors();
		Assert.Equal("stone-1", GameWeb.LastRequest("EnchantItem").Value.GetProperty("EnchantItemUID").GetString());
		Assert.Equal(1, sword.Enchant);
		Assert.Equal(0, stone.TakeCount);
		Assert.True(LobbyMgr.root.UI_EnchanResult.gameObject.activeSelf);
	}

	[Fact]
	public void MaterialUpgrade_CombineItem_TurnsGemsIntoTheNextGem()
	{
		Lobby.Start();
		DBMaterial gem = new DBMaterial { ItemID = 7001, ItemType = (int)DefineNGCGamePlay.ITEM_TYPE.GEM, MaxAmmount = 99, Result_Item_ID = 7002, UP_STUFF_REQ = 10, UP_GOLD = 50 };
		DBMaterial gemUp = new DBMaterial { ItemID = 7002, ItemType = (int)DefineNGCGamePlay.ITEM_TYPE.GEM, MaxAmmount = 99 };
		ComDBMaterial table = Lobby.Table<ComDBMaterial>(NGCDataMgr.DATA_TYPE._12130_Material);
		table.dataInfoList.Add(gem);
		table.dataInfoList.Add(gemUp);
		Lobby.Load(table);
		NGCItemStuff gems = new NGCItemStuff(new NGCWCFWebItemEtcVo { ID = 7001, ItemUID = "gem-7001", Amount = 25 }, gem);
		NGCCharacterMgr.Instance.InsertItem(gems);
		NGCCharacterMgr.Instance.SetGold(1000);
		GameWeb.Replies["CombineItem"] = req => "{\"ErrorCode\":0,\"Gold\":900,\"SourceItemAmount\":5,\"TargetItemAmount\":2,\"SourceItemUID\":\"gem-7001\",\"TargetItemUID\":\"gem-7002\"}";
		UI_Item_Info_Stuff info = LobbyMgr.root.UI_Info_Stuff_Inven;
		Lobby.Fill(info, 2, "m_scItem", "m_laName", "m_laChangeCount");
		info.m_sliderChange.thumb = new GameObject("thumb").transform;
		info.Show(gems);

		info.BN_Change();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 900);
		Lobby.AssertNoErrors();
		Assert.Equal(2, GameWeb.LastRequest("CombineItem").Value.GetProperty("ResultAmount").GetInt32());
		Assert.Equal(5, gems.TakeCount);
		Assert.Equal(2, NGCCharacterMgr.Instance.ChaInven.FindItem_UID("gem-7002").TakeCount);
		Assert.True(LobbyMgr.root.UI_Stuff_Upgrade_Result.gameObject.activeSelf);
	}

	[Fact]
	public void Compose_SynthesisOfItem_ReplacesTwoMaxedWeaponsWithTheNextStar()
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax = 1;
		NGCDataMgr.Instance.DataVar.lobbyInfo.EquipmentItemMaxStarGrade = 5;
		ComDBRewardSet rewards = Lobby.Table<ComDBRewardSet>(NGCDataMgr.DATA_TYPE._13000_RewardSet);
		DBRewardSet reward = new DBRewardSet { ID = 501 };
		reward.Items.Add(new DBRewardSetItem { ItemID = 30000002 });
		rewards.dataInfoList.Add(reward);
		Lobby.Load(rewards);
		DBEquipment oneStar = NGCDataMgr.Instance.DBNEquipmentDic.Get(30000001);
		NGCItemWeapon main = new NGCItemWeapon(new NGCWCFWebAPIUserWeaponVo { ID = 30000001, ItemUID = "w-a", Enchant = 1, options = new NGCWCFWebAddOption[0] }, oneStar);
		NGCItemWeapon material = new NGCItemWeapon(new NGCWCFWebAPIUserWeaponVo { ID = 30000001, ItemUID = "w-b", Enchant = 1, options = new NGCWCFWebAddOption[0] }, oneStar);
		NGCCharacterMgr.Instance.InsertItem(main);
		NGCCharacterMgr.Instance.InsertItem(material);
		NGCCharacterMgr.Instance.SetGold(1000);
		GameWeb.Replies["SynthesisOfItem"] = req => "{\"ErrorCode\":0,\"ItemInfo\":\"{\\\"ID\\\":30000002,\\\"ItemUID\\\":\\\"w-c\\\"}\"}";
		UI_Item_Compose compose = LobbyMgr.root.Inventory.UI_Compose;
		Lobby.InvenRows(compose.m_scrollView);
		compose.Show(main);
		// The scroll view's line shows the material in a slot; the player ticks it.
		UI_Inven_Slot slot = Lobby.Build<UI_Inven_Slot>("slot");
		slot.Show(material, compose.BN_Item);
		material.IsCheck = true;
		compose.BN_Item(slot);

		compose.BN_Compose();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 800);
		Lobby.AssertNoErrors();
		Assert.Equal("w-b", GameWeb.LastRequest("SynthesisOfItem").Value.GetProperty("ItemUID2").GetString());
		Assert.Null(NGCCharacterMgr.Instance.ChaInven.FindItem_UID("w-a"));
		Assert.Null(NGCCharacterMgr.Instance.ChaInven.FindItem_UID("w-b"));
		Assert.Equal(2, NGCCharacterMgr.Instance.ChaInven.FindItem_UID("w-c").StarGrade);
		Assert.True(LobbyMgr.root.UI_Summon_Result.gameObject.activeSelf);
	}

	[Fact]
	public void CardLevelUp_GrowUpJinn_FeedsCardsAndReplySetsLevel()
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.lobbyInfo.JinnAddExpModulus = 1;
		NGCItemJinn card = NGCItem.CreateJinn(new NGCWCFWebAPIUserJinnVo { ID = 50000001, ItemUID = "j-1", StatCode = 11, Level = 1 });
		NGCItemJinn food = NGCItem.CreateJinn(new NGCWCFWebAPIUserJinnVo { ID = 50000001, ItemUID = "j-2", StatCode = 11, Level = 2, Exp = 150 });
		NGCCharacterMgr.Instance.InsertItem(card);
		NGCCharacterMgr.Instance.InsertItem(food);
		NGCCharacterMgr.Instance.SetGold(1000);
		GameWeb.Replies["GrowUpJinn"] = req => "{\"ErrorCode\":0,\"Level\":2,\"Exp\":150}";
		UI_Card_LvUp lvUp = LobbyMgr.root.UI_Card_LvUp;
		Lobby.InvenRows(lvUp.m_scrollView);
		lvUp.Show(card);
		// The scroll view's line shows the other card in a slot; the player ticks it.
		UI_Inven_Slot slot = Lobby.Build<UI_Inven_Slot>("slot");
		slot.Show(food, lvUp.BN_Item);
		food.IsCheck = true;
		lvUp.BN_Item(slot);
		Assert.Equal("2", lvUp.m_laExpectLv.text);

		Lobby.Fill(LobbyMgr.root.UI_Card_LvUp_Result, 2, "m_laLv", "m_laAttack", "m_laHp", "m_laTotalPoint");
		Lobby.Call(lvUp, "BN_LvUp");

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 950);
		Lobby.AssertNoErrors();
		Assert.Equal("j-2", GameWeb.LastRequest("GrowUpJinn").Value.GetProperty("MaterialItems")[0].GetString());
		Assert.Equal(2, card.Level);
		Assert.Null(NGCCharacterMgr.Instance.ChaInven.FindItem_UID("j-2"));
		Assert.True(LobbyMgr.root.UI_Card_LvUp_Result.gameObject.activeSelf);
	}

	// A failed enchant still costs its stone and gold and uses up one try; the level stays.
	[Fact]
	public void Enchant_FailedReply_CountsTryAndKeepsEnchant()
	{
		UI_Item_Enchan enchan = EnchantScreen(2, out NGCItemWeapon sword, out NGCItemStuff stone);
		GameWeb.Replies["EnchantItem"] = req => "{\"ErrorCode\":0,\"IsSuccess\":false}";

		enchan.BN_Enchan_Start();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 800);
		Lobby.AssertNoErrors();
		Assert.Equal(0, sword.Enchant);
		Assert.Equal(1, sword.Enchant_TryCnt);
		Assert.Equal(1, stone.TakeCount);
	}

	// Taking a card off its sub slot (UnEquip) puts it back in the inventory.
	[Fact]
	public void Inventory_UnEquip_SendsSlotAndReplyMovesCardToInventory()
	{
		Lobby.Start();
		NGCItemJinn card = NGCItem.CreateJinn(new NGCWCFWebAPIUserJinnVo { ID = 50000001, ItemUID = "j-sub", StatCode = 11, Level = 1 });
		// Worn in the first sub slot, as the character's record puts it (key 3).
		NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_1, card, false, null);
		GameWeb.Replies["UnEquip"] = req => "{\"ErrorCode\":0}";
		UI_Item_Info_Card info = LobbyMgr.root.UI_Info_Card;
		info.Show(card);

		info.BN_UnEquip_Jinn();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.ChaInven.FindItem_UID("j-sub") != null);
		Lobby.AssertNoErrors();
		Assert.Equal(3, GameWeb.LastRequest("UnEquip").Value.GetProperty("TargetSlotIdx").GetInt32());
		Assert.Null(NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1));
	}

	// The enchant result closed before its effect ends: it stays closed, and the enchant screen shows the new
	// level with its start button back on.
	[Fact]
	public void Enchant_ResultClosedBeforeItsEffectEnds_StaysClosedAndEnchantScreenIsReady()
	{
		UI_Item_Enchan enchan = EnchantScreen(2, out _, out _);
		UI_Item_EnchanResult result = LobbyMgr.root.UI_EnchanResult;
		Lobby.Fill(result, 2, "m_objWeapon", "m_objArmor", "m_laAttack", "m_laDefance", "m_laHp");
		enchan.BN_Enchan_Start();
		Lobby.RunUntil(() => result.gameObject.activeSelf);

		Lobby.Call(result, "Close");

		Assert.False(GameWeb.RunUntil(() => result.gameObject.activeSelf, 5));
		Lobby.AssertNoErrors();
		Assert.Equal("1", enchan.m_laEnchan.text);
		Assert.True(enchan.m_bnStart.isEnabled);
	}
}
