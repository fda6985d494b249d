/*
 * Turns a server armor record plus its static equipment-table row into an equippable inventory
 * item. The constructor copies display, price and requirement fields. SetData then looks up the
 * enchant-table row for the current enchant level and derives hp and both defenses from base
 * values plus enchant rates, which are stored in ten-thousandths, before recomputing totalPoint.
 * Enchant results, option changes and the lock flag are written straight into the server record
 * object. When this armor is the one equipped, an option change removes its option bonuses from
 * the character's status and adds them back afterward.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class NGCItemArmor : NGCItemEquip
{
	

	NGCWCFWebAPIUserArmorVo		webDBArmor;
	DBEquipment					dbEquipment;
	
	/// <summary>
	/// Enchant-table row matching this armor's item type, star grade, grade and enchant level.
	/// SetData refreshes it, and it supplies the per-step gains used by the GetNextEnchant_*
	/// previews.
	/// </summary>
	DBEnchant					dbEnchant;
	
	
	public NGCItemArmor( NGCWCFWebAPIUserArmorVo webDBArmor, DBEquipment dbEquipment )
	{
		itemType			= DefineNGCGamePlay.ITEM_TYPE.ARMOR;
		
		this.webDBArmor		= webDBArmor;
		this.dbEquipment	= dbEquipment;
		
		
		id			= webDBArmor.ID;
		itemUID		= webDBArmor.ItemUID;
		grade		= dbEquipment.Grade;
		starGrade	= dbEquipment.StarGrade;
		sellGold	= dbEquipment.SellGold;
		icon_name	= dbEquipment.Icon_Name;

		takeCount	= 1;	
		isOverlap	= false;
		
		nameID				= dbEquipment.Name_Text_ID;
		toolTipID			= dbEquipment.Tooltip_Text_ID;
		
		// SetData builds its enchant lookup key from starGrade, so it has to run after starGrade
		// is assigned above.
		SetData();
		
		equip_Level	= dbEquipment.RequiredLevel;
		equip_Fam	= dbEquipment.RequiredFame;
		equip_Class	= dbEquipment.RequiredClass;

		enchant		= webDBArmor.Enchant;
		
		composeCost= dbEquipment.UpgradeCost;

		option = new NGCItemOption(this);

		rewardSetID1 = dbEquipment.UpgradeRewardSetID1;
		rewardSetID2 = dbEquipment.UpgradeRewardSetID2;
	}
	
	public int Enchant_TryCnt
	{
		get	{ 	return	webDBArmor.TryCount; }
	}
	
	public int Enchant_Try_Max
	{
		get	{	return	webDBArmor.ExpendTryCount;	}
	}
	
	public int Enchant_Try_Add_Max
	{
		// Reads from the dbEnchant row picked in SetData, so it follows the current enchant level.
		get	{ 	return	dbEnchant.DefEnchantOpportunity + dbEnchant.LimitAddEnchantOpportunity;	}
	}
	public int Grade
	{
		get	{ return dbEquipment.Grade;	}
	}
	
	public string Res_Name
	{
		get	{ return dbEquipment.Res_Name;	}
	}
	
	
	public int Default_PDefence
	{
		get	{ return dbEquipment.P_Defence;	}
	}
	
	public int Default_MDefence
	{
		get	{ return dbEquipment.M_Defence;	}
	}
	
	public int Default_Con
	{
		get	{ return dbEquipment.HP; }
	}

	public int Enchant_PDefence
	{
		get	{
			// The enchant rate is in units of 1/10000. For example, P_Defence 200 with rate 1500
			// gives 200 * 1500 * 0.0001 = 30 bonus points, rounded to a whole number.
			return	(int) MyMath.Rounding( Default_PDefence * webDBArmor.PhysicalDefEnchantRate * 0.0001f, 0 );
		}
	}
	
	public int Enchant_MDefence
	{
		get	{
			return	(int) MyMath.Rounding( Default_MDefence * webDBArmor.MagicalDefEnchantRate * 0.0001f, 0 );
		}
	}
	
	public int Enchant_Con
	{
		get	{
			return	(int) MyMath.Rounding( Default_Con * webDBArmor.HealthEnchantRate * 0.0001f, 0 );
		}
	}
	
	/// <summary>
	/// First a weighted sum of the five stats is rounded. That sum is then multiplied by 1 plus
	/// each option value over 10000. Example: a stat sum of 100 with options 500 and 300 gives
	/// optionPer 1.08 and totalPoint 108. With no options the factor stays 1.
	/// </summary>
	public override void updateTotalPoint() {		
		NGCDataLobbyInfo info = NGCDataMgr.Instance.DataVar.lobbyInfo;

		int stPoint =	(int) MyMath.Rounding(
			p_attack * info.Item_TP_Coefficient_PA 
			+ m_attack * info.Item_TP_Coefficient_MA 
			+ p_defense * info.Item_TP_Coefficient_PD 
			+ m_defense * info.Item_TP_Coefficient_MD 
			+ hp * info.Item_TP_Coefficient_HP, 0 );

		float optionPer = 1f;
		if( this.webDBArmor.options != null ) {
			for( int index = 0; index < this.webDBArmor.options.Length; ++index ) {
				optionPer += this.webDBArmor.options[index].val * 0.0001f;
			}
		}
		
		totalPoint = (int) MyMath.Rounding(stPoint * optionPer, 0);
	}

	public override int GetOptionChangeCost(){
		return dbEquipment.OptionChangeCost;
	}
	
	public override void SetLock( bool isLock )
	{
		webDBArmor.IsLock = isLock;
	}
	
	protected override bool isLock()
	{
		return webDBArmor.IsLock;
	}
	
	public override void SetAddOptions (NGCWCFWebAddOption[] array) {
		// The old option bonuses are taken off the character's status before the options are
		// replaced, and the new ones are added after. Without this pairing the status would keep
		// stale bonuses. It only happens when the equipped armor has this ItemUID.
		if( NGCCharacterMgr.Instance.ChaEquip.Armor.ItemUID == ItemUID )
		{
			ApplyStatus( NGCCharacterMgr.Instance.ChaInfo.UnitStatus, false );		
		}		
		
		webDBArmor.options = array;
		option = new NGCItemOption(this);

		if( NGCCharacterMgr.Instance.ChaEquip.Armor.ItemUID == ItemUID )
		{
			ApplyStatus( NGCCharacterMgr.Instance.ChaInfo.UnitStatus, true );		
		}
		
		updateTotalPoint();
	}
	
	/// <summary>
	/// Returns option ids in record order. addOptionValues returns the values in the same order, so
	/// index i pairs an id with its value. Both return an empty array when options is null.
	/// </summary>
	protected override int[] addOptions()
	{
		List<int>	itemList = new List<int>();
		
		if( webDBArmor.options != null )
		{
			for( int i=0; i < webDBArmor.options.Length; ++i )
			{
				itemList.Add( webDBArmor.options[i].id );
			}
		}
		
		return	itemList.ToArray();
	}
	
	protected override int[] addOptionValues()
	{
		List<int>	itemList = new List<int>();
		
		if( webDBArmor.options != null )
		{
			for( int i=0; i < webDBArmor.options.Length; ++i )
			{
				itemList.Add( webDBArmor.options[i].val );
			}
		}
		
		return	itemList.ToArray();
	}
	
	void SetData()
	{
		// The row keyed at level N holds the gains applied on going from N to N+1, which is how
		// Set_EnchantResult and the previews use it. At EnchantMax the key is stepped back one
		// level.
		if( webDBArmor.Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax )
		{
			DBEnchant	temp = new DBEnchant( this.dbEquipment.ItemType, this.starGrade, dbEquipment.Grade, webDBArmor.Enchant-1 );	// 상향됐던  decrease enchantMax
			dbEnchant	= NGCDataMgr.Instance.DBNEnchantListB.Get( temp, new DBEnchantComparer());
		} 
		else
		{
			DBEnchant	temp = new DBEnchant( this.dbEquipment.ItemType, this.starGrade, dbEquipment.Grade, webDBArmor.Enchant );
			dbEnchant	= NGCDataMgr.Instance.DBNEnchantListB.Get( temp, new DBEnchantComparer());
		}

			

		// The stats are kept as floats and are not rounded here. Example: HP 1000 with
		// HealthEnchantRate 2500 gives 1000 + 250 = 1250.
		hp				= dbEquipment.HP + dbEquipment.HP * webDBArmor.HealthEnchantRate * 0.0001f;
		p_defense		= dbEquipment.P_Defence + dbEquipment.P_Defence * webDBArmor.PhysicalDefEnchantRate * 0.0001f;
		m_defense		= dbEquipment.M_Defence + dbEquipment.M_Defence * webDBArmor.MagicalDefEnchantRate * 0.0001f;
		
		updateTotalPoint();
		
	}
	
	
		
	/// <summary>
	/// Previews magic defense after one more successful enchant by adding the current row's
	/// M_Defense gain to the existing rate. Example: base 100, rate 1000, gain 500 gives 100 + 15 =
	/// 115. At or above EnchantMax it returns 0.
	/// </summary>
	public int GetNextEnchant_MDefence() 
	{
		if( Enchant >= NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
		{
			return 0;
		}
		else
		{	
			return	(int) MyMath.Rounding( dbEquipment.M_Defence + dbEquipment.M_Defence * ( webDBArmor.MagicalDefEnchantRate + dbEnchant.M_Defense ) * 0.0001f, 0 );
		}
	}
	
	public int GetNextEnchant_PDefence()
	{
		if( Enchant >= NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax) {
			return 0;
		}
		return	(int) MyMath.Rounding( dbEquipment.P_Defence + dbEquipment.P_Defence * ( webDBArmor.PhysicalDefEnchantRate + dbEnchant.P_Defense ) * 0.0001f, 0 );
	}
	
	public int GetNextEnchant_Con()
	{
		if( Enchant >= NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax ) {
			return 0;
		}
		return	(int) MyMath.Rounding( dbEquipment.HP + dbEquipment.HP * ( webDBArmor.HealthEnchantRate + dbEnchant.HP ) * 0.0001f, 0 );
	}
	
	/// <summary>
	/// Adds each option value under the EQUIP_ITEM binding, or subtracts it when isApply is false,
	/// then refreshes the status. Apply and remove calls must be made in pairs with the same option
	/// list, or the status drifts.
	/// </summary>
	public override void ApplyStatus( NGCUnitStatus unitStatus, bool isApply )
	{
		if( isApply )
		{
			foreach( NGCItemOptionInfo op in this.option.OptionList )
			{
				unitStatus.AddOption( 	DefineNGCGamePlay.STATUS_BIND_TYPE.EQUIP_ITEM, 
								op.statusType, 
								op.val );	
			}
		}
		else
		{
			foreach( NGCItemOptionInfo op in this.option.OptionList )
			{
				unitStatus.AddOption( 	DefineNGCGamePlay.STATUS_BIND_TYPE.EQUIP_ITEM, 
								op.statusType, 
								-(op.val) );	
			}
		}
		
		
		unitStatus.Refresh();
	}
	
	public void SetEnchantAddTryCnt() {
		// Raises the recorded try limit by the lobby's EnchantOpportunity amount.
		webDBArmor.ExpendTryCount	+= NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantOpportunity;
	}
	
	/// <summary>
	/// Each attempt counts toward TryCount. On success, the row for the level before the increment
	/// provides the rate gains. SetData then re-reads the enchant row for the new level and
	/// rebuilds the stats and totalPoint.
	/// </summary>
	public override void Set_EnchantResult( bool bSuccess ) {
		++webDBArmor.TryCount;
		
		if( bSuccess )
		{
			DBEnchant	dbEnchant	= new DBEnchant( (int) itemType, starGrade, Grade, Enchant );
			DBEnchant	temp		= NGCDataMgr.Instance.DBNEnchantListB.Get( dbEnchant, new DBEnchantComparer() );			

			webDBArmor.Enchant++;
			enchant = webDBArmor.Enchant;

			webDBArmor.PhysicalDefEnchantRate	+= temp.P_Defense;
			webDBArmor.MagicalDefEnchantRate	+= temp.M_Defense;
			webDBArmor.HealthEnchantRate		+= temp.HP;
			
			SetData();
		}
	}
	
	
	public override void ChangeMesh(DelegateResourceResultFunc rFunc)
	{
		// Loads the armor mesh under the quality-adjusted resource name. rFunc receives the load
		// result.
		ComNGCSceneLobby.root.LobbyResCha.LoadMyArmor( NGCResMgr.Instance.GetResStringByQuality( dbEquipment.Res_Name), rFunc);
	}


}
