/*
 * Turns a server jinn record plus its static jinn row into an equippable item. Its stats come from
 * a level-set row keyed by star grade, grade and level, and StatCode picks one stat block inside
 * that row. setState repeats this lookup whenever the level, exp or stat code changes, then
 * recomputes totalPoint with the same weighted formula used for armor. The skill option type
 * selects a skill: types 1–6 map to active-skill order slots and types 7–12 to buff slots, which
 * also drives icon names. A comparer ranks jinns strongest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


public class NGCItemJinn : NGCItemEquip
{
	NGCWCFWebAPIUserJinnVo		webDBJinn;
	DBJinn						dbJinn;
	DBJinnLevelSet				dbJinnLvSet;
	
	public NGCItemJinn( NGCWCFWebAPIUserJinnVo webDBJinn, DBJinn dbJinn )
	{			
		this.webDBJinn		= webDBJinn;
		this.dbJinn			= dbJinn;
		
		itemType			= DefineNGCGamePlay.ITEM_TYPE.JINN;
		id					= webDBJinn.ID;
		itemUID				= webDBJinn.ItemUID;
		grade				= dbJinn.Grade;
		starGrade			= dbJinn.StarGrade;
		sellGold			= dbJinn.SellGold;
		icon_name			= dbJinn.ICON_NAME;

		takeCount			= 1;	
		isOverlap			= false;

		nameID				= dbJinn.NAME_TEXT_ID;
		toolTipID			= dbJinn.TOOLTIP_TEXT_ID;

		equip_Level			= dbJinn.ReqLv;
		equip_Fam			= dbJinn.ReqFame;
		equip_Class			= dbJinn.ReqClass;
		
		// setState fills dbJinnLvSet. The skill value, exp and stat accessors below all read from
		// it.
		setState();
		option = new NGCItemOption(this);
		composeCost = dbJinn.UpgradeCost;
		
		rewardSetID1 = dbJinn.UpgradeRewardSetID1;
		rewardSetID2 = dbJinn.UpgradeRewardSetID2;
	}
	
	
	public int MaxLvTotalPoint
	{
		get	{	return dbJinn.MaxLevelForecastPoint; }
	}
	
	public int ItemUniqueNo
	{
		get { return dbJinn.ImageUniqueNo; }
	}
	
	public int Attribute
	{
		get { return dbJinn.AttributeType; }
	}
	
	
	public int	Level
	{
		get	{	return	webDBJinn.Level;	}
	}
	
	public int Max_up_level
	{
		get { return dbJinn.MaxLv; }
	}

	
	public int BT_Skill_ID
	{
		get { return webDBJinn.BattleSkillOption;	}
	}
	
	public int StatCode
	{
		get { return webDBJinn.StatCode;	 }
	}
	
	
	public int SkillOption
	{
		get { return dbJinn.SkillOptionType; }
	}
	
	public int SkillOptionValue
	{
		get { return dbJinnLvSet.SkillOptionValue; }
	}

	public string SkillName
	{
		// The text id is offset from FireSkill_Up by SkillOption - 1, so type 1 gives FireSkill_Up
		// itself and type 3 gives FireSkill_Up + 2.
		get { return FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.FireSkill_Up + ( SkillOption - 1)); }
	}
	
	public string SkillExplain
	{
		// SkillOptionValue is stored in hundredths, so 1250 is shown as "12.5".
		get { return FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.efficiency_Up, ( (float) SkillOptionValue * 0.01f).ToString()  ); }
	}
	
	public string SkillIconName
	{
		get {  
			// Types above 6 use the buff icon with the number rebased, so 8 gives "WAR_BU_02_B".
			// Others use the active icon, so 3 gives "WAR_AC_03_B".
			if( 6 < dbJinn.SkillOptionType )
			{
				return string.Format( "WAR_BU_{0:D2}_B", dbJinn.SkillOptionType - 6 );	
			}
			else
			{
				return string.Format( "WAR_AC_{0:D2}_B", dbJinn.SkillOptionType );	
			}
		}		
	}

	public float ExpPercent
	{
		get	{
			// Gives progress within the current level's exp band. Example: MinExp 100, FullExp 199
			// and Exp 150 give 50 / 100 = 0.5. The result is clamped to the range 0..1.
			float	ratio = (float) ( this.webDBJinn.Exp - this.dbJinnLvSet.MinExp ) / (float) ( this.dbJinnLvSet.FullExp+1-this.dbJinnLvSet.MinExp );
			
			if( ratio < 0 )	return 0;
			
			else if( ratio > 1 ) return 1;

			else return ratio;
		}
	}

	public int Exp
	{
		get { return webDBJinn.Exp; }
	}

	public int MaxExp
	{
		get { return dbJinnLvSet.FullExp; }
	}

	public int AddExp
	{
		// Multiplies current exp by the lobby's JinnAddExpModulus and rounds the result to a whole
		// number.
		get { return (int)MyMath.Rounding(webDBJinn.Exp * NGCDataMgr.Instance.DataVar.lobbyInfo.JinnAddExpModulus,0);}
	}

	public int AddExpCost
	{
		get { return dbJinn.InputCost; }
	}
	
	
	/// <summary>
	/// When no stat block exists for StatCode, every stat and totalPoint is set to 0 directly, and
	/// option percentages are skipped.
	/// </summary>
	void setState()
	{
		DBJinnLevelSet temp = new DBJinnLevelSet(dbJinn.StarGrade, dbJinn.Grade , webDBJinn.Level );
		dbJinnLvSet = NGCDataMgr.Instance.DBNJinnLevelSetListB.Get( temp, new DBJinnLevelSetComparer() );
		
		DBJinnLevelSet.Status status = dbJinnLvSet.GetStatus( webDBJinn.StatCode );
		
		if( status == null )
		{
			hp			= 0;
			p_attack	= 0;
			m_attack	= 0;
			p_defense	= 0;
			m_defense	= 0;
			
			totalPoint = 0;
			
		}
		else
		{
			hp			= status.HP_StatSet;
			p_attack	= status.P_Attack_StatSet;
			m_attack	= status.M_Attack_StatSet;
			p_defense	= status.P_Defense_StatSet;
			m_defense	= status.M_Defense_StatSet;
			
			updateTotalPoint();
		}
		
	}
	
	/// <summary>
	/// The record is updated first so that setState looks up the new level's row.
	/// </summary>
	public void SetLvExp( int nLevel, int nExp )
	{
		webDBJinn.Level		= nLevel;
		webDBJinn.Exp		= nExp;
		
		setState();
	
	}

	/// <summary>
	/// Only the record changes. The stats and totalPoint are not recomputed.
	/// </summary>
	public void SetBattleSkillOption( int battleSkillOption )
	{
		webDBJinn.BattleSkillOption	= battleSkillOption;
	}
	
	public void SetStatCode( int statCode )
	{
		webDBJinn.StatCode	= statCode;
		
		setState();
	}
	
	public string TypeName
	{
		get {	return	DefineNGCGamePlay.JINN_TYPE_STRING( webDBJinn.StatCode );				}
	}

	/// <summary>
	/// Same formula as armor: a rounded weighted stat sum multiplied by 1 plus the sum of option
	/// values over 10000.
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
		if( this.webDBJinn.options != null ) {
			for( int index = 0; index < this.webDBJinn.options.Length; ++index ) {
				optionPer += this.webDBJinn.options[index].val * 0.0001f;
			}
		}
		
		totalPoint = (int) MyMath.Rounding(stPoint * optionPer, 0);
		
	}

	public override int GetOptionChangeCost(){
		return dbJinn.OptionChangeCost;
	}

	public override void SetLock( bool isLock )
	{
		webDBJinn.IsLock = isLock;
	}
	
	protected override bool isLock()
	{
		return webDBJinn.IsLock;
	}
	
	/// <summary>
	/// Option bonuses are removed and re-added only if this jinn sits in a main or sub slot. This
	/// keeps the character status in step with the new option list.
	/// </summary>
	public override void SetAddOptions(NGCWCFWebAddOption[] array)
	{
		if( checkEquip() )
		{
			ApplyStatus( NGCCharacterMgr.Instance.ChaInfo.UnitStatus, false );
		}
		
		webDBJinn.options = array;
		option = new NGCItemOption(this);

		if( checkEquip() )
		{
			ApplyStatus( NGCCharacterMgr.Instance.ChaInfo.UnitStatus, true );
		}
				
		updateTotalPoint();
	}
	
	
	protected override int[] addOptions()
	{
		List<int>	itemList = new List<int>();
		
		if( webDBJinn.options != null )
		{
			for( int i=0; i < webDBJinn.options.Length; ++i )
			{
				itemList.Add( webDBJinn.options[i].id );
			}
		}
		
		return	itemList.ToArray();
	}
	
	protected override int[] addOptionValues()
	{
		List<int>	itemList = new List<int>();
		
		if( webDBJinn.options != null )
		{
			for( int i=0; i < webDBJinn.options.Length; ++i )
			{
				itemList.Add( webDBJinn.options[i].val );
			}
		}
		
		return	itemList.ToArray();
	}
	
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
	
	
	bool	checkEquip()
	{
		// Matches this ItemUID against the main slot, then against both sub slots. The sub slots
		// may be empty (null) and are checked for that before comparing.
		if( NGCCharacterMgr.Instance.ChaEquip.GetJinn( DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN ).ItemUID == this.ItemUID )
		{
			return true;
		}
		else if( NGCCharacterMgr.Instance.ChaEquip.GetJinn( DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1 ) != null && 	
			NGCCharacterMgr.Instance.ChaEquip.GetJinn( DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1 ).ItemUID == this.ItemUID )
		{
			return true;
		}
		else if( NGCCharacterMgr.Instance.ChaEquip.GetJinn( DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2 ) != null &&
			NGCCharacterMgr.Instance.ChaEquip.GetJinn( DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2 ).ItemUID == this.ItemUID )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns SkillOptionValue only when this jinn's buff order equals order, otherwise 0. Types
	/// 1–6 map to -1 and so never match a non-negative order.
	/// </summary>
	public int GetBuffValueFormOrder( int order )
	{
		int		Value = 0;
		
		if( BuffSkillOptionTypeToOrder( this.dbJinn.SkillOptionType ) == order )
		{
			Value = this.dbJinnLvSet.SkillOptionValue;
		}
		
		return	Value;
		
	}
	
	public int GetActiveValueFormOrder( int order )
	{
		int		Value = 0;
		
		if( ActiveSkillOptionTypeToOrder( this.dbJinn.SkillOptionType ) == order )
		{
			Value = this.dbJinnLvSet.SkillOptionValue;
		}
	
		return	Value;		
	}
		
	/// <summary>
	/// Maps the skill option's status type to buff index 0–5, or -1 if it is not a buff-skill type.
	/// </summary>
	int	GetBuffNumber()
	{
		DefineNGCGamePlay.STATUS_TYPE	type = NGCWebConvertData.GetStatusFromWebID( this.dbJinn.SkillOptionType );
		int	number = -1;
		
		switch( type )
		{
			case DefineNGCGamePlay.STATUS_TYPE.BUFF_SKILL_1_PER:	number = 0;		break;
			case DefineNGCGamePlay.STATUS_TYPE.BUFF_SKILL_2_PER:	number = 1;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.BUFF_SKILL_3_PER:	number = 2;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.BUFF_SKILL_4_PER:	number = 3;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.BUFF_SKILL_5_PER:	number = 4;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.BUFF_SKILL_6_PER:	number = 5;		break;	
		}
		
		return	number;
	}

	
	/// <summary>
	/// Same as GetBuffNumber but for active-skill status types, returning -1 for anything else.
	/// </summary>
	int	GetActiveNumber()
	{
		DefineNGCGamePlay.STATUS_TYPE	type = NGCWebConvertData.GetStatusFromWebID( this.dbJinn.SkillOptionType );
		int	number = -1;
		
		switch( type )
		{
			case DefineNGCGamePlay.STATUS_TYPE.ACTIVE_SKILL_1_PER:	number = 0;		break;
			case DefineNGCGamePlay.STATUS_TYPE.ACTIVE_SKILL_2_PER:	number = 1;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.ACTIVE_SKILL_3_PER:	number = 2;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.ACTIVE_SKILL_4_PER:	number = 3;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.ACTIVE_SKILL_5_PER:	number = 4;		break;	
			case DefineNGCGamePlay.STATUS_TYPE.ACTIVE_SKILL_6_PER:	number = 5;		break;	
		}
		
		return	number;
	}
	
	
	
	int		ActiveSkillOptionTypeToOrder( int skillOptionType )
	{
		int	order = -1;
		
		switch( skillOptionType )
		{
			case 1:	order = 0; break;
			case 2:	order = 1; break;
			case 3:	order = 2; break;
			case 4:	order = 3; break;
			case 5: order = 4; break;
			case 6:	order = 5; break;
		}
		
		return	order;
	}
	
	
	
	/// <summary>
	/// Types 11 and 12 map to orders 5 and 4, out of numeric sequence. Any type outside 7–12 gives
	/// -1.
	/// </summary>
	int		BuffSkillOptionTypeToOrder( int skillOptionType )
	{
		int	order = -1;
		
		switch( skillOptionType )
		{
			case 7:	order = 0; break;
			case 8:	order = 1; break;
			case 9:	order = 2; break;
			case 10:	order = 3; break;
			case 11:	order = 5; break;
			case 12:	order = 4; break;
		}
		
		return	order;
		
	}
		
	
	/// <summary>
	/// Maps types 1–12 to fixed text ids, with 11 and 12 taking them out of sequence as in
	/// BuffSkillOptionTypeToOrder. Any other type returns -1.
	/// </summary>
	int	convertSkillOptionTypeToSkillName( int skillOptionType )
	{
		int	skillName= -1;
		
		switch( skillOptionType )
		{
			case 1:	skillName = 1311002; break;
			case 2: skillName = 1311003; break;
			case 3: skillName = 1311004; break;
			case 4: skillName = 1311005; break;
			case 5: skillName = 1311006; break;
			case 6: skillName = 1311007; break;
			case 7: skillName = 1311008; break;
			case 8: skillName = 1311009; break;
			case 9: skillName = 1311010; break;
			case 10: skillName = 1311011; break;
			case 11: skillName = 1311013; break;
			case 12: skillName = 1311012; break;	
		}
		
		return skillName;
	}
	
}


public class NGCItemJinnHighTotalPointComparer : System.Collections.Generic.IComparer<NGCItemJinn> 
{
	
	public NGCItemJinnHighTotalPointComparer()
	{

	}
	
	/// <summary>
	/// Sorts by TotalPoint descending, then StarGrade and Level descending, then CreateIndex
	/// ascending. It returns 0 only when all four are equal.
	/// </summary>
	public int Compare( NGCItemJinn x, NGCItemJinn y )
	{
		if( x.TotalPoint > y.TotalPoint )
		{
			return -1;
		}
		else if( x.TotalPoint < y.TotalPoint )
		{
			return 1;
		}
		else if( x.StarGrade > y.StarGrade )
		{
			return -1;
		}
		else if( x.StarGrade < y.StarGrade )
		{
			return 1;
		}
		else if( x.Level > y.Level )
		{
			return -1;
		}
		else if( x.Level < y.Level )
		{
			return 1;
		}
		else if( x.CreateIndex < y.CreateIndex )
		{
			return -1;
		}
		else if( x.CreateIndex > y.CreateIndex )
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
}
