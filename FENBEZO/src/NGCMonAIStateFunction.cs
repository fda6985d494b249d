/*
 * Applies and undoes boss phase changes. NGCMonAIBossChangeCond owns a boss's list of phase
 * elements and asks them from time to time whether their condition holds. When one fires, it
 * reverts the previous phase and applies the new one through NGCMonAIStateFunction.ApplyAction.
 * Each effect saves the value it overwrites into its element's argument slot, keyed by the
 * effect's index, so the later revert call with the same index can restore it. Initialize must run
 * before any ApplyAction, and both InitializeInSpawn and InitializeInComMon must run before
 * Update, because effects reach the monster through ComMonster.
 */
using SolriRel;
using System.Collections.Generic;

using UnityEngine;

public class NGCMonAIStateFunction {
	/// <summary>
	/// Signature shared by all effects: isRevert chooses apply or undo, pos is the effect's index
	/// and serves as its saved-argument slot, and info carries PARA_1 to PARA_4.
	/// </summary>
	private delegate void DelegateEffectFunction( NGCMonAIBossChangeElem elem, bool isRevert, int pos, NGCDBMonsterAIActionInfo info );
	/// <summary>
	/// Dispatch table indexed by FUNC_TYPE; its entries stay null until Initialize fills them.
	/// </summary>
	static DelegateEffectFunction[] s_EffectFunctionList = new DelegateEffectFunction[(int)FUNC_TYPE.END];

	/// <summary>
	/// Values double as indexes into s_EffectFunctionList and must match the EFFECT_ID numbers in
	/// the action data; END only sizes the table.
	/// </summary>
	public enum FUNC_TYPE {
		CHANGE_STATUS,
		CHANGE_AI_DATA,
		USE_SKILL,
		CHANGE_MONSTER_DATA,
		CHANGE_COLOR,
		END
	}
	
	public enum CHANGE_MONSTER_DATA_ID {
		BE_ATTACKED_TYPE,
	}

	public static void Initialize() {
		ReigsterFunction();
	}
	
	/// <summary>
	/// Runs every effect of the action in list order, for apply or revert. The loop index is passed
	/// as the argument slot, so an action must be reverted with the same effect list for each
	/// effect to find its saved value.
	/// </summary>
	public static void ApplyAction(NGCMonAIBossChangeElem elem, NGCDBMonsterAIAction dbMonsterAIAction, bool isRevert) {
		for ( int i = 0; i < dbMonsterAIAction.effectList.Count; ++i ) {
			NGCDBMonsterAIActionInfo info = dbMonsterAIAction.effectList[i];
			s_EffectFunctionList[info.EFFECT_ID](elem,isRevert,i,info );
		}
	}
	
	static void ReigsterFunction() {
		s_EffectFunctionList[(int)FUNC_TYPE.CHANGE_STATUS] = ChangeStatus;
		s_EffectFunctionList[(int)FUNC_TYPE.CHANGE_AI_DATA] = ChangeAIData;
		s_EffectFunctionList[(int)FUNC_TYPE.USE_SKILL] = UseSkill;
		s_EffectFunctionList[(int)FUNC_TYPE.CHANGE_MONSTER_DATA] = ChangeMonsterData;
		s_EffectFunctionList[(int)FUNC_TYPE.CHANGE_COLOR] = ChangeColor;
	}
	
	/// <summary>
	/// PARA_1 selects the status and PARA_2 is a percentage of the current default-bound value:
	/// with a current value of 100, PARA_2 150 adds 100*(150-100)*0.01 = 50 and PARA_2 80 adds
	/// 100*(80-100)*0.01 = -20. The delta, not the old value, is saved, and revert subtracts it. HP
	/// changes also call ApplyMaxHealthBuff after the option changes.
	/// </summary>
	static void ChangeStatus( NGCMonAIBossChangeElem elem, bool isRevert, int pos, NGCDBMonsterAIActionInfo info ) {
		ComBSMonster monster  = elem.ChangeCond.ComMonster;
		if ( isRevert ) {
			DefineNGCGamePlay.STATUS_TYPE statusType = (DefineNGCGamePlay.STATUS_TYPE)info.PARA_1;
			NGCArgsOneValue<int> arg = elem.GetArg(pos) as NGCArgsOneValue<int>;
			monster.UnitStatus.AddOption( DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT, statusType, -arg.val1 );
			if ( statusType == DefineNGCGamePlay.STATUS_TYPE.HP ) {
				monster.UnitStatus.ApplyMaxHealthBuff(true,true);			
			}
		}
		else {
			DefineNGCGamePlay.STATUS_TYPE statusType = (DefineNGCGamePlay.STATUS_TYPE)info.PARA_1;
			int curValue = monster.UnitStatus.GetStatus( DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT ).GetValue(statusType);
			int applyValue = info.PARA_2;
			if(applyValue > 0) {
				if ( applyValue >= 100 ) {
					curValue = Mathf.RoundToInt(curValue * (applyValue -100) * 0.01f);
				}
				else {
					curValue = Mathf.RoundToInt(curValue * (-100 + applyValue) * 0.01f);
				}
			}
			else {
				curValue = 0;
			}
						
			NGCArgsOneValue<int> arg = new NGCArgsOneValue<int>(curValue);
			elem.SaveArg(arg,pos);			
			monster.UnitStatus.AddOption( DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT, statusType, curValue );
			
			if ( statusType == DefineNGCGamePlay.STATUS_TYPE.HP ) {
				monster.UnitStatus.ApplyMaxHealthBuff(true,true);				
			}
		}
	}
	
	/// <summary>
	/// PARA_1 picks an AI variable, and the variable's stored type decides the branch. The old
	/// value is saved before any change, so revert restores it exactly. Float and int values are
	/// scaled by PARA_2 percent only when PARA_2 is positive: 150 turns int 7 into 10 (10.5
	/// truncated) and float 7.0 into 10.5. Bool values become true only when PARA_2 is 1.
	/// </summary>
	static void ChangeAIData( NGCMonAIBossChangeElem elem, bool isRevert, int pos, NGCDBMonsterAIActionInfo info ) {
		ComBSMonster monster  = elem.ChangeCond.ComMonster;
		NGCMonAIData.VAR_TYPE varType = (NGCMonAIData.VAR_TYPE)info.PARA_1;
		NGCMonAIData.DATA_TYPE varValueType = monster.MonAI.AIData.GetValueType(varType);
		if ( isRevert ) {
			switch(varValueType) {
			case NGCMonAIData.DATA_TYPE.FLOAT : {
				NGCArgsOneValue<float> arg = elem.GetArg(pos) as NGCArgsOneValue<float>;
				monster.MonAI.AIData.SetValueF(varType,arg.val1);
				break;
			}
			case NGCMonAIData.DATA_TYPE.INT : {
				NGCArgsOneValue<int> arg = elem.GetArg(pos) as NGCArgsOneValue<int>;
				monster.MonAI.AIData.SetValueI(varType,arg.val1);
				break;
			}
			case NGCMonAIData.DATA_TYPE.BOOL : {
				NGCArgsOneValue<bool> arg = elem.GetArg(pos) as NGCArgsOneValue<bool>;
				monster.MonAI.AIData.SetValueB(varType,arg.val1);
				break;
			}
			}
		}
		else {
			switch(varValueType) {
			case NGCMonAIData.DATA_TYPE.FLOAT : {				
				float value = monster.MonAI.AIData.GetValueF(varType);
				NGCArgsOneValue<float> arg = new NGCArgsOneValue<float>(value);
				elem.SaveArg(arg,pos);
				if ( info.PARA_2 > 0 ) {
					value = value * info.PARA_2 * 0.01f;
					monster.MonAI.AIData.SetValueF(varType,value);
				}
				break;
			}
			case NGCMonAIData.DATA_TYPE.INT : {
				int value = monster.MonAI.AIData.GetValueI(varType);
				NGCArgsOneValue<int> arg = new NGCArgsOneValue<int>(value);
				elem.SaveArg(arg,pos);
				if ( info.PARA_2 > 0 ) {
					value = (int)(value * info.PARA_2 * 0.01f);
					monster.MonAI.AIData.SetValueI(varType,value);
				}
				break;
			}
			case NGCMonAIData.DATA_TYPE.BOOL : {
				bool value = monster.MonAI.AIData.GetValueB(varType);
				NGCArgsOneValue<bool> arg = new NGCArgsOneValue<bool>(value);
				elem.SaveArg(arg,pos);
				value = info.PARA_2 == 1 ? true : false;
				monster.MonAI.AIData.SetValueB(varType,value);
				break;
			}
			}
		}
	}

	/// <summary>
	/// Reserves skill PARA_1 the same way on apply and on revert; nothing is saved, so there is
	/// nothing to restore.
	/// </summary>
	static void UseSkill( NGCMonAIBossChangeElem elem, bool isRevert, int pos, NGCDBMonsterAIActionInfo info ) {
		ComBSMonster monster  = elem.ChangeCond.ComMonster;
		monster.MonSkill.SetReservedSkill(info.PARA_1);
	}
	
	/// <summary>
	/// Only BE_ATTACKED_TYPE is handled, and other PARA_1 values do nothing. Apply saves the
	/// current type as an int and then sets PARA_2; revert writes the saved type back.
	/// </summary>
	static void ChangeMonsterData( NGCMonAIBossChangeElem elem, bool isRevert, int pos, NGCDBMonsterAIActionInfo info ) {
		ComBSMonster monster  = elem.ChangeCond.ComMonster;
		CHANGE_MONSTER_DATA_ID varType = (CHANGE_MONSTER_DATA_ID)info.PARA_1;
		if ( isRevert ) {
			switch( varType ) {
			case CHANGE_MONSTER_DATA_ID.BE_ATTACKED_TYPE : {
				NGCArgsOneValue<int> arg = elem.GetArg(pos) as NGCArgsOneValue<int>;
				monster.MonData.m_BeAttackedType = (DefineNGCGamePlay.MON_DATA_BE_ATTACKED_TYPE)arg.val1;
				break;
			}
			}
		}
		else {
			switch( varType ) {
			case CHANGE_MONSTER_DATA_ID.BE_ATTACKED_TYPE : {
				NGCArgsOneValue<int> arg = new NGCArgsOneValue<int>((int)monster.MonData.m_BeAttackedType);
				elem.SaveArg(arg,pos);
				monster.MonData.m_BeAttackedType = (DefineNGCGamePlay.MON_DATA_BE_ATTACKED_TYPE)info.PARA_2;
				break;
			}
			}
		}
	}
	
	/// <summary>
	/// Apply saves the monster's OrginColor, not the current material colour, and targets PARA_1 to
	/// PARA_3 read as 0 to 255 red, green and blue with the original alpha, so 255,0,0 gives
	/// (1,0,0,a). Revert goes from the current colour back to the saved one. PARA_4 is passed
	/// scaled by 0.01 both ways, so 150 becomes 1.5.
	/// </summary>
	static void ChangeColor( NGCMonAIBossChangeElem elem, bool isRevert, int pos, NGCDBMonsterAIActionInfo info ) {
		ComBSMonster monster  = elem.ChangeCond.ComMonster;
		
		if ( isRevert ) {
			NGCArgsOneValue<Color> arg = elem.GetArg(pos) as NGCArgsOneValue<Color>;			
			Color curColor = monster.GetColorMaterial();
			monster.SetTargetColorMaterial(arg.val1,curColor,info.PARA_4 * 0.01f);
		}
		else {
			Color orginColor = monster.OrginColor;
			NGCArgsOneValue<Color> arg = new NGCArgsOneValue<Color>(orginColor);
			elem.SaveArg(arg,pos);			
			Color targetColor = new Color(info.PARA_1/255f,info.PARA_2/255f,info.PARA_3/255f,orginColor.a);			
			monster.SetTargetColorMaterial(targetColor,orginColor,info.PARA_4 * 0.01f);
		}
	}
}


public class NGCMonAIBossChangeCond {
	private ComBSMonster m_ComMon;
	private NGCDBMonsterBoss m_DBMonBoss;
	private NGCMonsterSkill m_MonSkill;
	
	/// <summary>
	/// Skills for the default state A, collected once at spawn and reused each time the boss
	/// returns to state A.
	/// </summary>
	private List<NGCMonsterSkillData> m_DefaultStateASkillList = new List<NGCMonsterSkillData>();
	private NGCDataMonster m_SysVarMon;
	private NGCMonAIBossChangeElem m_CurApplyElem;
	/// <summary>
	/// Elements that can still fire; Update removes each fired element and every element before it.
	/// </summary>
	private List<NGCMonAIBossChangeElem> m_CheckElemList = new List<NGCMonAIBossChangeElem>();
	/// <summary>
	/// Every element built at spawn, kept even after it leaves m_CheckElemList.
	/// </summary>
	private List<NGCMonAIBossChangeElem> m_TotalElemList = new List<NGCMonAIBossChangeElem>();
	private List<NGCMonsterSkillData> m_curStateSkillList;
	private float m_CurCheckCondtionElapsedTime = 0;
	
	/// <summary>
	/// Set while Update runs, so a nested UpdateForce during Update does nothing.
	/// </summary>
	private bool m_IsUpdateing = false;
	
	public List<NGCMonsterSkillData> CurStateSkillList {
		get { return m_curStateSkillList; }
		// The setter also hands the same list reference to the skill component, so later edits to
		// the list show up there too.
		set { 
			m_curStateSkillList = value;
			m_MonSkill.CurSkillList = m_curStateSkillList;
		}
	}
	
	public ComBSMonster ComMonster {
		get { return m_ComMon; }
	}
		
	public NGCMonsterSkill MonSkill {
		get { return m_MonSkill; }
	}	
		
	/// <summary>
	/// Order matters: the skill component must be set before state A reads skill positions, and
	/// states are built before state A is made current. m_SysVarMon, which Update needs, is set
	/// only when both steps succeed.
	/// </summary>
	public bool InitializeInSpawn(NGCDBMonster dbMon, NGCMonsterSkill monSkill) {
		m_DBMonBoss = dbMon as NGCDBMonsterBoss;
		m_MonSkill = monSkill;
		if( !MakeDefaultStateA() ) {
			return false;
		}
		if ( !MakeStateFromBToE() ) {
			return false;
		}		
		SetDefaultStateA();
		m_SysVarMon = NGCDataMgr.Instance.DataVar.monster;
		return true;		
	}	

	public void InitializeInComMon(ComBSMonster comMon) {
		m_ComMon = comMon;
	}
	
	/// <summary>
	/// Positions with no skill data are skipped, so state A may hold fewer skills than listed, or
	/// none. It always returns true, and calling it twice appends duplicates.
	/// </summary>
	public bool MakeDefaultStateA(){
		foreach ( int skillPos in m_DBMonBoss.conditionASkillList ) {			
			NGCMonsterSkillData skillData = m_MonSkill.GetSkillDataByPos(skillPos);
			if ( skillData == null ) {
				continue;
			}
			m_DefaultStateASkillList.Add(skillData);			
		}
		
		return true;
	}
	
	public void SetDefaultStateA(){
		CurStateSkillList = m_DefaultStateASkillList;
	}
	
	/// <summary>
	/// Stops at the first element that fails to initialise; elements already added stay in both
	/// lists.
	/// </summary>
	public bool MakeStateFromBToE() {
		foreach( NGCDBMonsterBossState dbStateB in m_DBMonBoss.conditionStateList ) {
			NGCMonAIBossChangeElem stateElem = new NGCMonAIBossChangeElem();
			if ( !stateElem.InitializeInSpawn(this,m_DBMonBoss,dbStateB) ) {
				return false;
			}
			m_CheckElemList.Add(stateElem);			 
			m_TotalElemList.Add(stateElem);
		}
		return true;
	}	
	
	/// <summary>
	/// Adds the elapsed time and checks conditions only when the boss cooldown has passed or a
	/// check is forced, then resets the timer. The list is scanned from the end, and the first
	/// element that reports its condition wins: the current element is reverted before the new one
	/// is applied. With no hit, the current element's Update returning true reverts it and returns
	/// the boss to state A.
	/// </summary>
	public void Update( float elapsedTime, bool isForceCheckCondtion = false, NGCMonAIBossChangeElem.CHECK_CONDITION_TYPE checkCondtionType = NGCMonAIBossChangeElem.CHECK_CONDITION_TYPE.SPAWN_TIME ) {
		int listCount = m_CheckElemList.Count-1;
		bool isApply = false;
		m_CurCheckCondtionElapsedTime += elapsedTime;		
		m_IsUpdateing = true;
		
		if ( isForceCheckCondtion || m_CurCheckCondtionElapsedTime >= m_SysVarMon.ai.bossChangeConditionCooltime ) {			
			m_CurCheckCondtionElapsedTime = 0;			
			for (; listCount >= 0; --listCount) {
				if ( m_CheckElemList[listCount].UpdateCheckCondition() ) {					
					isApply = true;
					if ( m_CurApplyElem != null ) {
						m_CurApplyElem.ApplyAction(false);
					}
					m_CurApplyElem = m_CheckElemList[listCount];
					m_CurApplyElem.ApplyAction(true);
					break;
				}
			}			
		}

		// listCount still holds the fired index here, so removing from it down to 0 drops the
		// fired element and all lower ones: with four elements, a hit at index 2 leaves only index
		// 3 able to fire.
		if ( isApply ) {
			for ( int j = listCount; j >= 0; --j ) {
				m_CheckElemList.RemoveAt(j);	
			}
		}
		else if ( m_CurApplyElem != null ) {
			if ( m_CurApplyElem.Update() ) {
				m_CurApplyElem.ApplyAction(false);
				m_CurApplyElem = null;
				SetDefaultStateA();
			}
		}

		m_IsUpdateing = false;
	}
    
	
	/// <summary>
	/// Forces an immediate check with no added time, unless Update is already running, and then
	/// restarts the cooldown.
	/// </summary>
	public void UpdateForce() {
		if ( !m_IsUpdateing ) {
			Update(0, true, NGCMonAIBossChangeElem.CHECK_CONDITION_TYPE.SPAWN_TIME);
			m_CurCheckCondtionElapsedTime = 0;
		}
	}
}
