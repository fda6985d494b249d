/// <summary>
/// Abstract base for inventory items. It holds the fields every item shares (type, grades, icon,
/// stack counts, localization IDs) and static factories that turn server records into concrete item
/// objects. Each factory looks up the table row for the record's ID in an NGCDataMgr dictionary and
/// passes the record and the row to the subclass constructor. CreateItem parses a server string
/// once to read the ID, derives the item type from the ID's leading digits, then parses the same
/// string again as that type's record. Count changes through SetTakeCount and AddTakeCont update
/// the New flag, clamp to maxTakeCount, and call NGCCharacterMgr.DeleteItem once the count reaches
/// zero or below.
/// </summary>
public abstract class NGCItem
{
	/// <summary>
	/// Subclasses set this; Name and ItemTextColor-related display choices depend on it, e.g.
	/// whether the star grade is passed to the localizer.
	/// </summary>
	protected DefineNGCGamePlay.ITEM_TYPE	itemType;		// 폐쇄 금지.
	
	protected bool	isWithinInven;		// 인벤 토리 안에 있는가 밖에 있는가.
	/// <summary>
	/// Set to true when a count change adds items and to false when one removes items; a change
	/// that leaves the count equal leaves it untouched.
	/// </summary>
	protected bool	isNew;
	
	private bool isCheck = false;	// Check 여부
	
	// 여기부터는 서버와 통신 관련 된 것들... 대충하지 마셈.
	private static int createCnt = 0;	// 생성 번호.
	/// <summary>
	/// Stays -1 only until the constructor runs. Every instance of any subclass then takes the next
	/// value of the static createCnt, so the first item made gets 0 and the second gets 1.
	/// </summary>
	private int createIndex = -1;
	
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt obs_id = -1;		// 님들이 말하는 고유 번호가 아님.
	protected string itemUID = string.Empty;	// 아이템 UID
	
	protected int	grade = 1;
	
	protected int starGrade = 1;	// 물품 등급.
	
	protected string icon_name = string.Empty;
	
	/// <summary>
	/// Defaults to -1 until a count is set. Counts above maxTakeCount are clamped down, but a zero
	/// or negative count is stored as given just before the item is handed to DeleteItem.
	/// </summary>
	protected int takeCount = -1;
	protected int maxTakeCount = 1;
	
	protected int sellGold		= 0;
	
	protected int	nameID		= -1;
	protected int	toolTipID	= -1;
	
	/// <summary>
	/// Decides how counts change: SetTakeCount returns without doing anything when this is false,
	/// and AddTakeCont replaces the count instead of adding to it.
	/// </summary>
	protected bool	isOverlap = false;	// 아이템 중첩 가능 유무.
	
	// 생성자
	public NGCItem()
	{
		// Post-increment: the current counter value becomes this item's index and the shared
		// counter moves on by one.
		createIndex = createCnt++;
	}
	
	public int CreateIndex
	{
		get { return createIndex; }
	}
	
	// 임시로 쓰는 Flag.
	public bool IsCheck
	{
		get{ return isCheck; }
		set{ isCheck = value; }
	}
	
	protected int id
	{
		get { return (int)obs_id;}
		// Re-keys the stored obscured value through ComNGCAntiCheatMgr and then writes the new
		// one; the getter casts the obscured value back to a plain int.
		set {
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_id, true);
				obs_id = value;
			}
	}
	
	public bool IsWithinInven
	{
		get { return isWithinInven; }
		set { isWithinInven = value; }
	}
	
	public bool New
	{
		get { return isNew; }
		set { isNew = value; }
	}
	
	public int ID
	{
		get{ return id;}
	}
	
	public string ItemUID
	{
		get { return itemUID; }
	}
	
	public int Grade
	{
		get { return grade; }
	}
	
	public int StarGrade
	{
		get { return starGrade; }
	}
	
	public int TakeCount
	{
		get { return takeCount;}
	}
	
	public int MaxTakeCount
	{
		get { return maxTakeCount;}
	}
	
	public int SellGold
	{
		get { return sellGold; }
	}
	
	public string Name
	{
		get 
		{
			// For these three types the star grade is also passed as text to the localizer, so the
			// localized name can include it. Every branch prefixes the colour string that
			// ITEM_NAME_COLOR returns for the star grade.
			if( itemType == DefineNGCGamePlay.ITEM_TYPE.GEM ||
				itemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE ||
				itemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL )
				return DefineNGCGamePlay.ITEM_NAME_COLOR(starGrade) + SolriRel.FLLocalizeMgr.Instance.Find(nameID, starGrade.ToString() );
			else 	 
				return DefineNGCGamePlay.ITEM_NAME_COLOR(starGrade) + SolriRel.FLLocalizeMgr.Instance.Find(nameID );
		}
	}
	
	public string ToolTip
	{
		get{ return SolriRel.FLLocalizeMgr.Instance.Find(toolTipID); }
	}
	
	public string IconSpriteName
	{
		get { return icon_name;} 
	}
	
	public string IconSpriteName_S
	{
		// Small and large sprite names come from suffixing the base icon name, so a base name X
		// gives X_S here and X_L below.
		get { return icon_name + "_S"; }
	}
	
	public string IconSpriteName_L
	{
		get { return icon_name + "_L"; }
	}
	
	public string ItemTextColor
	{
		get { return DefineNGCGamePlay.ITEM_NAME_COLOR(StarGrade); } 
	}
	
	public bool IsOverlap
	{
		get { return isOverlap; }
	}
	
	public DefineNGCGamePlay.ITEM_TYPE ItemType
	{
		get { return itemType;}
	}
	
	public void SetTakeCount(int cnt)
	{
		// Non-stackable items ignore this call entirely, so their count and New flag stay as they
		// were.
		if(false == isOverlap)
			return;
		
		// New follows the direction of the change. For example, going from 3 to 5 sets it, going
		// from 5 to 3 clears it, and setting 3 again leaves it alone.
		if( cnt > takeCount )
			isNew = true;
		else if( cnt < takeCount )
			isNew = false;

		takeCount = cnt;
		
		// Example with maxTakeCount 5: SetTakeCount(7) stores 7 and then clamps it to 5, while
		// SetTakeCount(0) stores 0 and asks NGCCharacterMgr to delete this item.
		if(cnt <= 0)
			NGCCharacterMgr.Instance.DeleteItem(this);
		else if( takeCount > maxTakeCount )
			takeCount = maxTakeCount;
	} 
	// 소모품의 보유개수를 더해줌. 차감시 -값. ex) notification에 따로 쓰임.
	public void AddTakeCont(int cnt)
	{
		// Stackable items treat cnt as a delta; for non-stackable items it becomes the new count
		// directly.
		if(isOverlap)
			takeCount += cnt;
		else
			takeCount = cnt;
		// The sign of the delta, not the resulting count, decides the New flag.
		if( cnt > 0 )
			isNew = true;
		else if( cnt < 0 )
			isNew = false;
		
		// Example with takeCount 4 and maxTakeCount 5: AddTakeCont(3) gives 7, which is clamped to
		// 5. AddTakeCont(-4) gives 0, which triggers deletion.
		if(takeCount <= 0)
			NGCCharacterMgr.Instance.DeleteItem(this);
		else if( takeCount > maxTakeCount )	// 보유 가능량 보다 많다면 최대치로.
			takeCount = maxTakeCount;
	}
	
	/****************************************************************/
	// Static Method.
	// 재료.
	public static NGCItemStuff CreateStuff(NGCWCFWebItemEtcVo webEtc)
	{
		// Materials are looked up in the material table by the record's ID; the row and the record
		// together build the object.
		DBMaterial dbMaterial = NGCDataMgr.Instance.DBNMaterialDic.Get(webEtc.ID);
		return new NGCItemStuff(webEtc, dbMaterial);
	}
	
	public static NGCItemStuff[] CreateStuff(NGCWCFWebItemEtcVo[] webDBStuffList)
	{
		// An empty input yields null rather than an empty array, so callers must check for null.
		// Each element is built through the single-record overload, keeping input order. The other
		// list factories below follow the same pattern.
		if (webDBStuffList.Length > 0)
		{
			NGCItemStuff[] newList = new NGCItemStuff[webDBStuffList.Length];
			
			for (int i=0; i<webDBStuffList.Length; ++i)
			{
				newList[i] = CreateStuff(webDBStuffList[i]);
			}
			
			return newList;
		}
		
		return null;
	}
	
	// 소환주문.
	public static NGCItemSummon CreateSummon(string strItemInfo)
	{
		NGCWCFWebAPIUserSummonsVo summon = null;
		// The string is parsed as the base summons record first, because SUMMON_TYPE is only known
		// once the item is built.
		NGCWCFWebResult<NGCWCFWebAPIUserSummonsVo>.GetData(strItemInfo, ref summon);
		NGCItemSummon item = CreateSummon(summon);
		// The same string is parsed again as the richer record for cooperation or friend summons,
		// to copy the extra fields onto the item. Other summon types keep only the base data.
		if (item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.COOPERTAION)
		{
			NGCWCFWebAPIUserSummonsCooperationVo cooperation = null;
            NGCWCFWebResult<NGCWCFWebAPIUserSummonsCooperationVo>.GetData(strItemInfo, ref cooperation);
			item.JoinCount = cooperation.JoinCount;
            item.RegisterName = cooperation.RegisterName;
        }
        else if(item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND )
        {
            NGCWCFWebAPIUserSummonsTrustVo trust = null;
            NGCWCFWebResult<NGCWCFWebAPIUserSummonsTrustVo>.GetData(strItemInfo, ref trust);
            item.ConsignerUID = trust.ConsignerUID;
        }
        return item;
	}
	
	public static NGCItemSummon CreateSummon(NGCWCFWebAPIUserSummonsVo webDBSummon)
	{
		DBSummon dbSummon = NGCDataMgr.Instance.DBNSummonDic.Get(webDBSummon.ID);
		return new NGCItemSummon(webDBSummon, dbSummon);
	}

	public static NGCItemSummon[] CreateSummon(NGCWCFWebAPIUserSummonsVo[] webDBSummonList)
	{
		if (webDBSummonList.Length > 0)
		{
			NGCItemSummon[] newList = new NGCItemSummon[webDBSummonList.Length];

			for (int i=0; i<webDBSummonList.Length; ++i)
			{
				newList[i] = CreateSummon(webDBSummonList[i]);
			}

			return newList;
		}

		return null;
	}
	
	// 무훈 메달.
	public static NGCItemFamMedal CreateFamMedal(NGCWCFWebItemEtcVo webEtc)
	{
		DBMedal dbMdeal = NGCDataMgr.Instance.DBNMedalDic.Get(webEtc.ID);
		return new NGCItemFamMedal(webEtc, dbMdeal);
	}
	public static NGCItemFamMedal[] CreateFamMedal(NGCWCFWebItemEtcVo[] webEtcList) 
	{
		if (webEtcList.Length > 0)
		{
			NGCItemFamMedal[] newList = new NGCItemFamMedal[webEtcList.Length];

			for (int i=0; i<webEtcList.Length; ++i)
			{
				newList[i] = CreateFamMedal(webEtcList[i]);
			}

			return newList;
		}

		return null;
	}
	
	// 기타 물품.
	public static NGCItemEtc CreateEtc(NGCWCFWebItemEtcVo webEtc)
	{
		// Uses the same material table as CreateStuff; only the resulting class differs.
		DBMaterial dbMaterial = NGCDataMgr.Instance.DBNMaterialDic.Get(webEtc.ID);
		return new NGCItemEtc(webEtc, dbMaterial);
	}
	
	public static NGCItemEtc[] CreateEtc(NGCWCFWebItemEtcVo[] webEtcList)
	{
		if (webEtcList.Length > 0)
		{
			NGCItemEtc[] newList = new NGCItemEtc[webEtcList.Length];
			
			for (int i=0; i<webEtcList.Length; ++i)
			{
				newList[i] = CreateEtc(webEtcList[i]);
			}
			
			return newList;
		}
		
		return null;
	}

	// 보물 상자.
	public static NGCItemRandomBox CreateRandomBox(NGCWCFWebAPIUserRandomBoxVo webDBRandomBox)
	{
		DBRandombox dbRandomBox = NGCDataMgr.Instance.DBNRandomboxDic.Get(webDBRandomBox.ID);
		return new NGCItemRandomBox(webDBRandomBox, dbRandomBox);
	}
	
	public static NGCItemRandomBox[] CreateRandomBox(NGCWCFWebAPIUserRandomBoxVo[] webDBRandomBoxList)
	{
		if (webDBRandomBoxList.Length > 0)
		{
			NGCItemRandomBox[] newList = new NGCItemRandomBox[webDBRandomBoxList.Length];
			
			for (int i=0; i<webDBRandomBoxList.Length; ++i)
			{
				newList[i] = CreateRandomBox(webDBRandomBoxList[i]);
			}
			
			return newList;
		}
		
		return null;
	}
	
	// 갑옷.
	public static NGCItemArmor CreateArmor(NGCWCFWebAPIUserArmorVo webDBArmor)
	{
        DBEquipment dbEquipment = NGCDataMgr.Instance.DBNEquipmentDic.Get(webDBArmor.ID);
		return new NGCItemArmor(webDBArmor, dbEquipment);
	}
	
	public static NGCItemArmor[] CreateArmor(NGCWCFWebAPIUserArmorVo[] webDBArmorList)
	{
		if (webDBArmorList.Length > 0)
		{
			NGCItemArmor[] newList = new NGCItemArmor[webDBArmorList.Length];
			
			for (int i=0; i<webDBArmorList.Length; ++i)
			{
				newList[i] = CreateArmor(webDBArmorList[i]);
			}
			
			return newList;
		}
		
		return null;
	}
	
	// 무기.
	public static NGCItemWeapon CreateWeapon(NGCWCFWebAPIUserWeaponVo webDBWeapon)
	{
		DBEquipment dbEquipment = NGCDataMgr.Instance.DBNEquipmentDic.Get(webDBWeapon.ID);
		return new NGCItemWeapon(webDBWeapon, dbEquipment);
	}
	
	public static NGCItemWeapon[] CreateWeapon(NGCWCFWebAPIUserWeaponVo[] webDBWeaponList)
	{
		if (webDBWeaponList.Length > 0)
		{
			NGCItemWeapon[] newList = new NGCItemWeapon[webDBWeaponList.Length];
			
			for (int i=0; i<webDBWeaponList.Length; ++i)
			{
				newList[i] = CreateWeapon(webDBWeaponList[i]);
			}
			
			return newList;
		}
		
		return null;
	}
	
	// 진.
	public static NGCItemJinn CreateJinn(NGCWCFWebAPIUserJinnVo webDBJinn)
	{
		DBJinn dbJinn = NGCDataMgr.Instance.DBNJinnDic.Get(webDBJinn.ID);
		return new NGCItemJinn(webDBJinn, dbJinn);
	}
	
	public static NGCItemJinn[] CreateJinn(NGCWCFWebAPIUserJinnVo[] webDBJinnList)
	{
		if (webDBJinnList.Length > 0)
		{
			NGCItemJinn[] newList = new NGCItemJinn[webDBJinnList.Length];
			
			for (int i=0; i<webDBJinnList.Length; ++i)
			{
				newList[i] = CreateJinn(webDBJinnList[i]);
			}
			
			return newList;
		}
		
		return null;
	}
	
	// Item.
	public static NGCItem CreateItem(string strItemInfo)
	{
		NGCItem newItem = null;
		
		NGCWCFWebTempItem dbWeb = null;
        // This first parse only reads the ID; a string that yields no record returns null before
        // any type lookup.
        NGCWCFWebResult<NGCWCFWebTempItem>.GetData(strItemInfo, ref dbWeb);
		
		if (dbWeb == null)
			return null;
		
		// The type comes from the ID alone (see GetItemTypeByID). It picks which record class the
		// string is parsed into next.
		DefineNGCGamePlay.ITEM_TYPE itemType = GetItemTypeByID(dbWeb.ID);
		
		if (itemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
		{
			NGCWCFWebAPIUserArmorVo armor = null;
            NGCWCFWebResult<NGCWCFWebAPIUserArmorVo>.GetData(strItemInfo, ref armor);
            newItem = CreateArmor(armor);
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
		{
			NGCWCFWebAPIUserWeaponVo weapon = null;
            NGCWCFWebResult<NGCWCFWebAPIUserWeaponVo>.GetData(strItemInfo, ref weapon);
            newItem = CreateWeapon(weapon);
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			NGCWCFWebAPIUserJinnVo jinn = null;
            NGCWCFWebResult<NGCWCFWebAPIUserJinnVo>.GetData(strItemInfo, ref jinn);
            newItem = CreateJinn(jinn);
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
		{
			newItem = CreateSummon(strItemInfo);
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
		{
			NGCWCFWebAPIUserRandomBoxVo randomBox = null;
            NGCWCFWebResult<NGCWCFWebAPIUserRandomBoxVo>.GetData(strItemInfo, ref randomBox);
            newItem = CreateRandomBox(randomBox);
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL)
		{
			NGCWCFWebItemEtcVo etc = null;
            NGCWCFWebResult<NGCWCFWebItemEtcVo>.GetData(strItemInfo, ref etc);
            newItem = CreateFamMedal(etc);
		}
		else
		{	
			// Every type not matched above, including GEM and STONE_PIECE, is built as a stuff
			// item. CreateEtc is never reached from this method.
			NGCWCFWebItemEtcVo stuff = null;
            NGCWCFWebResult<NGCWCFWebItemEtcVo>.GetData(strItemInfo, ref stuff);
            newItem = CreateStuff(stuff);
		}
		
		return newItem;
	}

	public static NGCItem CreateItemFromTable(int itemID)
	{
		NGCItem newItem = null;
		
		// Builds an item from table data alone by wrapping the ID in an otherwise default record,
		// so per-user fields keep their defaults.
		DefineNGCGamePlay.ITEM_TYPE itemType = GetItemTypeByID(itemID);
		
		if (itemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
		{
			newItem = CreateArmor(new NGCWCFWebAPIUserArmorVo(){ ID = itemID });
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
		{
			newItem = CreateWeapon(new NGCWCFWebAPIUserWeaponVo(){ ID = itemID });
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			// Jinn records also get StatCode and Level set here, unlike the other branches, which
			// set only the ID.
			newItem = CreateJinn(new NGCWCFWebAPIUserJinnVo() { ID = itemID, StatCode = 11, Level = 1 });
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
		{
			newItem = CreateSummon(new NGCWCFWebAPIUserSummonsVo() { ID = itemID });
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
		{
			newItem = CreateRandomBox(new NGCWCFWebAPIUserRandomBoxVo(){ ID = itemID });
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL)
		{
			newItem = CreateFamMedal(new NGCWCFWebItemEtcVo(){ ID = itemID });
		}
		else
		{
			newItem = CreateStuff(new NGCWCFWebItemEtcVo(){ ID = itemID });
		}
		
		return newItem;
	}
	
	public static DefineNGCGamePlay.ITEM_TYPE GetItemTypeByID(int id)
	{
		// Integer division keeps the digits above the seventh. For example, ID 30000123 / 10000000
		// gives 3, which is cast to ITEM_TYPE 3; an ID below 10000000 gives 0.
		int v_id = id / 10000000;
		return (DefineNGCGamePlay.ITEM_TYPE)v_id;
	}
	
	public static string GetItemName(int itemID_)
	{
		DefineNGCGamePlay.ITEM_TYPE itemType = GetItemTypeByID(itemID_);
		
		string retString = null;
		
		// Looks up the name from the table row for the ID without a colour prefix, unlike Name.
		// Armor and weapon share the equipment table.
		if(itemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR || itemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
		{
			DBEquipment db_equipment = NGCDataMgr.Instance.DBNEquipmentDic.Get( itemID_ );
			retString = SolriRel.FLLocalizeMgr.Instance.Find( db_equipment.Name_Text_ID );
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			DBJinn db_jinn = NGCDataMgr.Instance.DBNJinnDic.Get( itemID_ );
			retString = SolriRel.FLLocalizeMgr.Instance.Find( db_jinn.NAME_TEXT_ID );
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
		{
			DBSummon db_summon = NGCDataMgr.Instance.DBNSummonDic.Get( itemID_ );
			// As in Name, summon scrolls pass the star grade to the localizer; here it comes from
			// the table row, not from an instance.
			retString = SolriRel.FLLocalizeMgr.Instance.Find( db_summon.Name_Text_ID, db_summon.StarGrade );
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
		{
			DBRandombox db_random_box = NGCDataMgr.Instance.DBNRandomboxDic.Get( itemID_ );
			retString = SolriRel.FLLocalizeMgr.Instance.Find( db_random_box.Name_Text_ID );
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL)
		{
			DBMedal db_fame_medal = NGCDataMgr.Instance.DBNMedalDic.Get( itemID_ );
			retString = SolriRel.FLLocalizeMgr.Instance.Find( db_fame_medal.Name_Text_ID );
		}
		else if (itemType == DefineNGCGamePlay.ITEM_TYPE.GEM || itemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE)
		{
			// GEM and STONE_PIECE also pass the table's star grade; every other type falls through
			// to the plain material-table lookup below.
			DBMaterial db_material = NGCDataMgr.Instance.DBNMaterialDic.Get( itemID_ );
			retString = SolriRel.FLLocalizeMgr.Instance.Find( db_material.Name_Text_ID, db_material.StarGrade );
		}	
		else
		{
			DBMaterial db_material = NGCDataMgr.Instance.DBNMaterialDic.Get( itemID_ );
			retString = SolriRel.FLLocalizeMgr.Instance.Find( db_material.Name_Text_ID );
		}
		
		return retString;
	}
}
