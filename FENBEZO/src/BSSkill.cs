/*
 * Holds one skill's database rows: the skill, its info, the action function, the action buff, the
 * function list, the buff and the stiffness data. On construction it works out whether any of its
 * effects appears in the game data's lists of avoidable motion-state effects.
 * BSSkillFunction.ApplyFunction reads that flag to decide whether to make the avoid roll against a
 * monster target. All rows are fixed after construction; only SkillLink can change later.
 */
using System.Collections.Generic;


public class BSSkill
{
  private int skillID;
  /// <summary>
  /// Computed once in the constructor, so it does not follow later changes to the game data's avoid
  /// lists.
  /// </summary>
  private bool isHaveEffectForChangeMotionState;
  private BSDBSkill dbSkill;
  private BSDBSkillInfo dbSkillInfo;
  private BSDBSkillFunctionInfo dbSkillActionFunctionInfo;
  private BSDBBuffInfo dbActionBuffInfo;
  private List<BSDBSkillFunctionInfo> dbSkillFunctionInfoList;
  private BSDBBuffInfo dbBuffInfo;
  private DBSkillStiff dbSkillStiff;
  /// <summary>
  /// Starts null in the constructor and is assigned later only through the SkillLink setter.
  /// </summary>
  private BSSkillLink skillLink;

  public BSSkill(int skillID, BSDBSkill dbSkill, BSDBSkillInfo dbSkillInfo, BSDBSkillFunctionInfo dbSkillActionFunctionInfo, BSDBBuffInfo dbActionBuffInfo, List<BSDBSkillFunctionInfo> dbSkillFunctionInfoList, BSDBBuffInfo dbBuffInfo, DBSkillStiff dbSkillStiff = null)
  {
    this.skillID= skillID;
    this.dbSkill= dbSkill;
    this.dbSkillInfo= dbSkillInfo;
    this.dbSkillActionFunctionInfo= dbSkillActionFunctionInfo;
    this.dbActionBuffInfo= dbActionBuffInfo;
    this.dbSkillFunctionInfoList= dbSkillFunctionInfoList;
    this.dbBuffInfo= dbBuffInfo;
    skillLink= null;
    this.dbSkillStiff= dbSkillStiff;
    // Must run after dbSkillFunctionInfoList and dbBuffInfo are stored, because it reads both.
    SetWhetherHaveChangeMotionState();
  }


  public int SkillID{ get { return skillID;} }
  public BSDBSkill DBSkill { get { return dbSkill;} }
  public BSDBSkillInfo DBSkillInfo { get { return dbSkillInfo;} }
  public BSDBSkillFunctionInfo DBSkillActionFunctionInfo { get{ return dbSkillActionFunctionInfo;} }
  public BSDBBuffInfo DBActionBuffInfo { get{ return dbActionBuffInfo;} }
  public List<BSDBSkillFunctionInfo> DBSkillFunctionInfoList{ get{ return dbSkillFunctionInfoList;} }
  public BSDBBuffInfo DBBuffInfo { get{ return dbBuffInfo;} }
  public DBSkillStiff SkillStiff{ get{ return dbSkillStiff;} }
  public BSSkillLink SkillLink { get {return skillLink;} set { skillLink= value;} }
  public bool IsHaveEffectForChangeMotionState{get{return isHaveEffectForChangeMotionState;}}
  
  /// <summary>
  /// Sets the flag as soon as one entry in the function list has an Effect_ID found in
  /// avoidActiveSkillEffects. Failing that, it sets the flag when the buff is ONCE-type and its
  /// Effect_ID is in avoidOnceBuffSkillEffects. REPEAT buffs and a null buff never set it. The
  /// function list must not be null, or the foreach throws.
  /// </summary>
  private void  SetWhetherHaveChangeMotionState(){
    
    isHaveEffectForChangeMotionState = false;
    
    foreach(BSDBSkillFunctionInfo value in dbSkillFunctionInfoList){
      foreach(DefineGamePlay.SKILL_FUNCTION_TYPE change_motion_state_type  in NGCDataMgr.Instance.DataVar.skillInfo.avoidActiveSkillEffects){

        if (value.Effect_ID == (int)change_motion_state_type){
        
          isHaveEffectForChangeMotionState = true;
          
          return;
        }
      
      }
    }
    
    if (isHaveEffectForChangeMotionState == false && dbBuffInfo != null && dbBuffInfo.Apply_Type == DefineGamePlay.SKILL_BUFF_APPLY_TYPE.ONCE){
      foreach(DefineGamePlay.SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE change_motion_state_type  in NGCDataMgr.Instance.DataVar.skillInfo.avoidOnceBuffSkillEffects) {

        if (dbBuffInfo.Effect_ID == (int)change_motion_state_type){
        
          isHaveEffectForChangeMotionState = true;
          
          return;
        }  
      }  
    }
    
    
  }
  

}
