/// <summary>
/// Resolves an item ID, or a reward type plus an ID, into display data: item type, small icon name,
/// name and tooltip text IDs, and star grade. GetItemType takes the type from the ID's leading
/// digit. The item overloads of GetIconInfo and GetIconString then read the matching row from an
/// NGCDataMgr table. The reward-type overloads send ITEM rewards down that path and give fixed
/// icons to currencies and keys. GetItemName uses the full GetIconInfo and puts a grade color in
/// front of the localized name.
/// </summary>
public class LinkItemIDToDBData
{
	/// <summary>
	/// 受け取ったアイテムIDから、そのアイテムの名前を取得する
	/// </summary>
	/// <param name="itemID">入手するアイテムのID</param>
	/// <returns>表示する文字列</returns>
	public static string GetItemName(int itemID)
	{
		// Only nameID and starGrade feed the result; the other outputs are there because the
		// overload's signature requires them.
		DefineNGCGamePlay.ITEM_TYPE itemType;
		string itemName;
		int nameID, ttID, starGrade;

		GetIconInfo(itemID, out itemType, out itemName, out nameID, out ttID, out starGrade);

		// For an ID whose type resolves to END, nameID stays -1 and starGrade stays 1, so the
		// lookup receives -1 and the name gets the grade-1 color.
		return DefineNGCGamePlay.ITEM_NAME_COLOR(starGrade) + SolriRel.FLLocalizeMgr.Instance.Find(nameID);
	}

	public static void GetIconInfo(int itemID_, DefineNGCGamePlay.E_REWARD_TYPE rewardType_, 
								out DefineNGCGamePlay.ITEM_TYPE itemType_, 
								out string iconName_, out int Name_Text_ID_, out int Tooltip_Text_ID_)
	{
		// Reward types not matched below keep these defaults; itemType_ stays ETC for every reward
		// except ITEM.
		iconName_ = string.Empty;
		Name_Text_ID_ = -1;
		Tooltip_Text_ID_ = -1;
		itemType_ = DefineNGCGamePlay.ITEM_TYPE.ETC;

		if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.ITEM)
		{
			GetIconInfo(itemID_, out itemType_, out iconName_, out Name_Text_ID_, out Tooltip_Text_ID_);
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.GOLD)
		{
			iconName_ = "ETC_GOLD";
			Name_Text_ID_ = DefineUIImgName.GOLD_Name_Text_ID;
			Tooltip_Text_ID_ = DefineUIImgName.GOLD_ToolTip_Text_ID;
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.JEWEL)
		{
			iconName_ = "ETC_JEWEL";
			Name_Text_ID_ = DefineUIImgName.JEWEL_Name_Text_ID;
			Tooltip_Text_ID_ = DefineUIImgName.JEWEL_ToolTip_Text_ID;
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.BOSS_KEY)
		{
			iconName_ = "ETC_BOSS";
			Name_Text_ID_ = DefineUIImgName.BOSSKEY_Name_Text_ID;
			Tooltip_Text_ID_ = DefineUIImgName.BOSSKEY_ToolTip_Text_ID;
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.SPECIAL_KEY)
		{
			iconName_ = "ETC_SPECIAL";
			Name_Text_ID_ = DefineUIImgName.SPECIALKEY_Name_Text_ID;
			Tooltip_Text_ID_ = DefineUIImgName.SPECIALKEY_ToolTip_Text_ID;
		}
		else if (rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.AUTOSTART)
		{
			// AUTOSTART gets an icon only; its text IDs stay -1.
			iconName_ = "ETC_AUTOSTART";
		}
	}

	/// <summary>
	/// 받은 아이템ID로 아이템의 타입과 이 아이템에 대한 아이콘명을 구한다
	/// </summary>
	/// <param name="itemID_">아이템ID</param>
	public static void GetIconInfo(int itemID_, out DefineNGCGamePlay.ITEM_TYPE itemType_,
									out string Icon_Name_, out int Name_Text_ID_, out int Tooltip_Text_ID_)
	{
		Icon_Name_ = string.Empty;
		Name_Text_ID_ = -1;
		Tooltip_Text_ID_ = -1;

		itemType_ = GetItemType(itemID_);	

		// The six-output overload recomputes the type and overwrites every output; the star grade
		// it returns is dropped here.
		int starGrade;
		GetIconInfo(itemID_, out itemType_, out Icon_Name_, out Name_Text_ID_, out Tooltip_Text_ID_, out starGrade);
	}

	public static void GetIconInfo(int itemID_, out DefineNGCGamePlay.ITEM_TYPE itemType_,
									out string Icon_Name_, out int Name_Text_ID_, out int Tooltip_Text_ID_, out int starGrade)
	{
		Icon_Name_ = string.Empty;
		Name_Text_ID_ = -1;
		Tooltip_Text_ID_ = -1;
		
		// 아이템타입 구하기
		itemType_ = GetItemType(itemID_);
		// Medals have no star grade read below, so they and END keep grade 1.
		starGrade = 1;

		// END means the ID's leading digit was outside 1..9, and the defaults above are returned
		// unchanged.
		if (itemType_ == DefineNGCGamePlay.ITEM_TYPE.END)
			return;
		
		// Every type GetItemType can return, apart from END, has a case here. Each case reads its
		// row by the same ID from one of five NGCDataMgr tables.
		switch (itemType_)
		{
		case DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL:
			{
				// 메달	
				DBMedal medal = NGCDataMgr.Instance.DBNMedalDic.Get(itemID_);

				// Icons use the small variant: an Icon_Name of "ABC" becomes "ABC_S".
				Icon_Name_ = string.Format("{0}_S", medal.Icon_Name);
				Name_Text_ID_ = medal.Name_Text_ID;
				Tooltip_Text_ID_ = medal.Tooltip_Text_ID;
			}
			break;
		// Enchant stones, stone pieces, gems and random boxes all come from the material table.
		case DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE:
        case DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE:
        case DefineNGCGamePlay.ITEM_TYPE.GEM:
        case DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX:
            {
				// 마테리얼
				DBMaterial material = NGCDataMgr.Instance.DBNMaterialDic.Get(itemID_);		
				starGrade = material.StarGrade;
				Icon_Name_ = string.Format("{0}_S", material.Icon_Name);
				Name_Text_ID_ = material.Name_Text_ID;
				Tooltip_Text_ID_ = material.Tooltip_Text_ID;
			}
			break;
		case DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL:
			{
				// 소환스크롤
				DBSummon Summon = NGCDataMgr.Instance.DBNSummonDic.Get(itemID_);
				starGrade = Summon.StarGrade;
				Icon_Name_ = string.Format("{0}_S", Summon.Icon_Name);
				Name_Text_ID_ = Summon.Name_Text_ID;
				Tooltip_Text_ID_ = Summon.Tooltip_Text_ID;
			}
			break;
		case DefineNGCGamePlay.ITEM_TYPE.WEAPON:
		case DefineNGCGamePlay.ITEM_TYPE.ARMOR:
			{
				// 장비품
				DBEquipment equipment = NGCDataMgr.Instance.DBNEquipmentDic.Get(itemID_);
				starGrade = equipment.StarGrade;
				Icon_Name_ = string.Format("{0}_S", equipment.Icon_Name);
				Name_Text_ID_ = equipment.Name_Text_ID;
				Tooltip_Text_ID_ = equipment.Tooltip_Text_ID;
			}
			break;
		case DefineNGCGamePlay.ITEM_TYPE.JINN:
			{
				// 신수
                DBJinn jinn = NGCDataMgr.Instance.DBNJinnDic.Get(itemID_);
                starGrade = jinn.StarGrade;
				Icon_Name_ = string.Format("{0}_S", jinn.ICON_NAME);
				Name_Text_ID_ = jinn.NAME_TEXT_ID;
				Tooltip_Text_ID_ = jinn.TOOLTIP_TEXT_ID;
			}
			break;
		}
	}

	/// <summary>
	/// Same reward dispatch as the reward overload of GetIconInfo, without text IDs. AUTOSTART has
	/// no branch here, so like any unmatched type it yields an empty icon name.
	/// </summary>
	public static void GetIconString(int itemID_, DefineNGCGamePlay.E_REWARD_TYPE rewardType_, 
									out DefineNGCGamePlay.ITEM_TYPE itemType_, out string iconName_)
	{
		iconName_ = string.Empty;
		itemType_ = DefineNGCGamePlay.ITEM_TYPE.ETC;

		if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.ITEM)
		{
			GetIconString(itemID_, out itemType_, out iconName_);
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.GOLD)
		{
			iconName_ = "ETC_GOLD";
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.JEWEL)
		{
			iconName_ = "ETC_JEWEL";
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.BOSS_KEY)
		{
			iconName_ = "ETC_BOSS";
		}
		else if(rewardType_ == DefineNGCGamePlay.E_REWARD_TYPE.SPECIAL_KEY)
		{
			iconName_ = "ETC_SPECIAL";
		}
	}
	
	/// <summary>
	/// 받은 아이템ID로 아이템의 타입과 이 아이템에 대한 아이콘명을 구한다
	/// </summary>
	/// <param name="itemID_">아이템ID</param>
	public static void GetIconString(int itemID_, out DefineNGCGamePlay.ITEM_TYPE itemType_, 
											out string iconName_)
	{
		iconName_ = string.Empty;
		itemType_ = GetItemType(itemID_);					// 아이템타입 구하기

		// An END type matches no case and leaves the icon name empty.
		switch (itemType_)
		{
		case DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL:
			{
				// 메달	
				DBMedal medal = NGCDataMgr.Instance.DBNMedalDic.Get(itemID_);
				iconName_ = string.Format("{0}_S", medal.Icon_Name);
			}
			break;
		case DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE:
		case DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE:
		case DefineNGCGamePlay.ITEM_TYPE.GEM:
		case DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX:
			{
				// 마테리얼
				DBMaterial material = NGCDataMgr.Instance.DBNMaterialDic.Get(itemID_);
				iconName_ = string.Format("{0}_S", material.Icon_Name);
			}
			break;
		case DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL:
			{
				// 소환스크롤
				DBSummon Summon = NGCDataMgr.Instance.DBNSummonDic.Get(itemID_);
				iconName_ = string.Format("{0}_S", Summon.Icon_Name);
			}
			break;
		case DefineNGCGamePlay.ITEM_TYPE.WEAPON:
		case DefineNGCGamePlay.ITEM_TYPE.ARMOR:
			{
				// 장비품
				DBEquipment equipment = NGCDataMgr.Instance.DBNEquipmentDic.Get(itemID_);
				iconName_ = string.Format("{0}_S", equipment.Icon_Name);
			}
			break;
		case DefineNGCGamePlay.ITEM_TYPE.JINN:
			{
				// 신수
				DBJinn jinn = NGCDataMgr.Instance.DBNJinnDic.Get(itemID_);				
				iconName_ = string.Format("{0}_S", jinn.ICON_NAME);
			}
			break;
		}
	}
	
	/// <summary>
	/// 아이템 ID로 아이템 타입을 구한다.
	/// </summary>
	/// <param name="itemID_"></param>
	/// <returns></returns>
	public static DefineNGCGamePlay.ITEM_TYPE GetItemType(int itemID_)
	{
		// Integer division keeps the digit at the ten-millions place: 30001234 / 10000000 = 3. IDs
		// below 10000000, negative IDs and IDs of 100000000 or more give a value outside 1..9.
		int itemIDFront = itemID_ / 10000000;

		if (itemIDFront < 1 || itemIDFront > 9)
		{
			return DefineNGCGamePlay.ITEM_TYPE.END;
		}
		else
		{
			DefineNGCGamePlay.ITEM_TYPE[] arrEnumItemFront1_10 = { DefineNGCGamePlay.ITEM_TYPE.GEM                // 1
																, DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE     // 2
																, DefineNGCGamePlay.ITEM_TYPE.WEAPON          // 3
																, DefineNGCGamePlay.ITEM_TYPE.ARMOR           // 4
																, DefineNGCGamePlay.ITEM_TYPE.JINN            // 5
																, DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL   // 6
                                                                , DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE   // 7
																, DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX      // 8
																, DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL      // 9
															};

			// Leading digit n maps to index n - 1, so 3 picks WEAPON and 9 picks FAME_MEDAL.
			return arrEnumItemFront1_10[itemIDFront - 1];
		}
	}
}
