/*
 * Drives a player character's skill use. Initialize stores the character and its state machine.
 * UseSkill then plays the skill's visual effect, sets the animation curve, moves the state machine
 * to the skill's state and applies the skill's action function and self buff through
 * BSSkillFunction. Initialize must run before UseSkill, which reads the stored character and the
 * inherited comFsm.
 */
using SolriRel;
using UnityEngine;
using static DefineGamePlay;
 
public class BSPlayerSkill : BSUnitSkill
{
	private ComBSCharacter bsCharacter;
	
	public BSPlayerSkill() {	}

	public bool Initialize(ComBSCharacter bsCharacter, BSSkillMgr skillMgr, int level)
	{
		this.bsCharacter = bsCharacter;
		// comFsm is inherited rather than declared here, and UseSkill reads its Fsm to compare and
		// change states.
		this.comFsm = bsCharacter.MyFsm;
		return true;
	}

	public void Update()
	{
	}

	public bool ChangeSelectedSkillLink(SKILL_CHA_HAVE_TYPE skillType, CTRL_BUTTON_TYPE type)
	{
		return true;
	}

	public bool CoolTimeing(BSSkillLink link)
	{
		return NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink(link);
	}

	public override bool UseSkill(BSSkill bsSkill)
	{
		this.curSkill = bsSkill;
		if (bsSkill.DBSkill.Effect_ID > 0)
		{
			FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Effect_ID, this.bsCharacter.gameObject, this.bsCharacter.gameObject, bsSkill, null, null, false);
		}
		this.bsCharacter.SetAniCurveFromCurSkill(bsSkill);
		if (bsSkill.DBSkill.Animation_ID > 0)
		{
			// If the machine is already in the skill's state, the animation ID is sent as a
			// message instead of re-entering the state through ChangeState.
			if (this.comFsm.Fsm.CurState.TypeID == bsSkill.DBSkill.Status_ID)
			{
				this.comFsm.Fsm.SendMessage(bsSkill.DBSkill.Animation_ID);
			}
			else
			{
				this.comFsm.Fsm.ChangeState(bsSkill.DBSkill.Status_ID, bsSkill.DBSkill.Animation_ID);
			}
		}
		// The character is both source and destination, so the action buff lands on itself.
		BSSkillFunction.ApplyActionFunction(this.bsCharacter, this.bsCharacter, this.curSkill);
		return true;
	}
	public bool UseSkill(SKILL_CHA_HAVE_TYPE type, int pos)
	{
		return true;
	}

	private bool CanUseSkill(BSSkill bsSkill)
	{
		return true;
	}

	public void ReceiveAnimationEvent()
	{
	}
}
