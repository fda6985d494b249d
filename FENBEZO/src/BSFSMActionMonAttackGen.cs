/*
 * Runs a monster's attack as one state of its finite state machine. OnCheckToState only allows
 * entry when the monster has a skill and a general skill. OnEnterToState does one of two things:
 * for stiff arguments it resumes the current clip, otherwise it starts the requested or default
 * skill, faces the enemy, sets the layer and picks an update routine. OnUpdate calls that routine
 * every tick until it switches to state 4 if the monster is dead, or to state 29 if not.
 * OnExitToState undoes the entry setup.
 */
using UnityEngine;
using FENBEZO;

public class BSFSMActionMonAttackGen : MyFSMAction
{
    /// <summary>
    /// Per-tick routine type; OnEnterToState chooses one of three methods of this shape.
    /// </summary>
    private delegate MY_FSM_ACTION_RESULT DelegateUpdateFunc();

    private ComBSMonster oneself;

    /// <summary>
    /// Only assigned in the non-stiff branch of OnEnterToState, so a stiff entry keeps whatever
    /// routine the previous entry selected.
    /// </summary>
    DelegateUpdateFunc updateFunc;

    NGCMonsterSkill monSkill;
    /// <summary>
    /// Cached by OnCheckToState from GetSkillGeneral, replaced by a requested skill on entry, and
    /// read later by OnUpdateBase and the layer choice.
    /// </summary>
    NGCMonsterSkillData skillData;

	NGCArgsStateStiff m_StiffArgs;

    /// <summary>
    /// Set on entry only when the curve data asks for flee Y; OnExitToState uses it to stop the
    /// move-up and re-enable the nav agent, and OnTriggerEnter uses it to end the attack on layer
    /// 21.
    /// </summary>
    bool m_IsMoveUp = false;

	public BSFSMActionMonAttackGen()
	{
		name = "BSFSMActionMonAttackGen";
	}

	//------------------------------------------------------------------
	protected override bool OnInitialize()
	{
		oneself = agent.GetComponent<ComBSMonster>();
		if (oneself == null) return false;


		return true;
	}
    //------------------------------------------------------------------
    protected override bool OnCheckToState(object args)
    {
        // Read again on every check; returning false blocks the transition, so the default-skill
        // path in OnEnterToState always has non-null skillData.
        monSkill = oneself.MonSkill;
        skillData = monSkill != null ? monSkill.GetSkillGeneral() : null;
        
        if (monSkill == null || skillData == null) return false; 
        return true; 
    }
    //------------------------------------------------------------------
	protected override void OnEnterToState(object args)
	{
        // 넉스턴이 걸린 상황인지 판단
		m_StiffArgs = args as NGCArgsStateStiff;
        m_IsMoveUp = false;

		// A stiff entry continues the clip already playing from the saved normalized time instead
		// of starting a new skill.
		if (m_StiffArgs != null)
		{
			int curAniIdx = oneself.BSAnimation.CurAniClip.idx;
			oneself.BSAnimation.SetNormalize(curAniIdx, m_StiffArgs.normalize);
			oneself.BSAnimation.CrossFadeClip(curAniIdx);
		}
		else
		{
			oneself.ClearEffect();
			monSkill = oneself.MonSkill;

			// 스킬액션하려는 스킬데이터
			NGCMonsterSkillData requestSkillData = args as NGCMonsterSkillData;
			// 없으면	디폴트 스킬을 돌림.
			if (requestSkillData == null)
			{
				// With no skill in the arguments, the general skill cached by OnCheckToState is
				// used.
				monSkill.UseSkill(skillData);
			}
			else
			{
				monSkill.UseSkill(requestSkillData);
				// From here on, the layer choice and OnUpdateBase follow the requested skill
				// instead of the general one.
				skillData = requestSkillData;
			}

            if (oneself.AniCurveProcess != null && oneself.AniCurveProcess.CurveData.isUseaniCurveFleeY)
            {
                m_IsMoveUp = true;
                BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, true);
                oneself.StartMoveUp(true);
            }
            else
                BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);

            // 보스 공격 시에는 회전을 시키지 않음
            if (oneself.monTypeID != DefineGamePlay.MONSTER_TYPE.Mon_ice_G_01)
                oneself.transform.rotation = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(oneself.transform, oneself.MonAI.Enemy.transform);

            if (skillData.Skill.DBSkill.Pass_Enemy)
            {
                // OnExitToState puts the layer back to 11 whichever value is set here.
                oneself.gameObject.layer = 30;
            }
            else
            {
                oneself.gameObject.layer = 11;
            }

            if (oneself.IsKeepAnimation)
                oneself.ConditionMask.SetBit(0);


            // Descent is checked before dash, and each one is picked only while its progress type
            // is START; otherwise the animation-driven base routine runs.
            if (oneself.SpecialSkillDescent != null && oneself.SpecialSkillDescent.ProgressType == BSMonsterDescent.PROGRESS_TYPE.START)
                updateFunc = OnUpdateAttackDescent;
            else if (oneself.SpecialSkillkDash != null && oneself.SpecialSkillkDash.ProgressType == BSMonsterDash.PROGRESS_TYPE.START)
                updateFunc = OnUpdateAttackDash;
            else
                updateFunc = OnUpdateBase;

		}
	}
    //------------------------------------------------------------------
    protected override void OnExitToState()
    {
        // While a stiff is being applied, the skill teardown is skipped, so the effect, layer,
        // skill animation and condition bit stay as they are.
        if (oneself.Stiff.StiffStateType != DefineNGCGamePlay.STIFF_STATE_TYPE.APPLY)
        {
            // 현재 시전되는 스킬 데이터 초기화
            oneself.ClearEffect();
            oneself.gameObject.layer = 11;
            monSkill.EndSkillAnimation();

            oneself.ConditionMask.ClearBit(0);

            if (oneself.BossChangeCond != null)
            {
                oneself.BossChangeCond.UpdateForce();
            }
        }

        // The move-up is undone whatever the stiff state is.
        if (m_IsMoveUp)
        {
            oneself.StartMoveUp(false);
            oneself.NaviAgent.enabled = true;
        }
    }
    //------------------------------------------------------------------
    protected override MY_FSM_ACTION_RESULT OnUpdate()
    {
        return updateFunc();
	}

    private MY_FSM_ACTION_RESULT OnUpdateBase()
    {
        // Skills flagged AniCurve_State_End finish when UpdateAniCurve returns false; all other
        // skills finish when their animation does.
        if (skillData.Skill.DBSkill.AniCurve_State_End)
        {
            // AniCurve가 Idle상태로 돌아갔는지 체크
            if (!oneself.UpdateAniCurve())
            {
                if (oneself.IsDead == true)
                {
                    oneself.MyFsm.Fsm.ChangeState(4);
                }
                else
                {
                    oneself.MyFsm.Fsm.ChangeState(29, null, false, false);
                }
                return MY_FSM_ACTION_RESULT.FINISH;
            }
        }
        else
        {
            // 무한 반복일경우 바로 다음스테이트로..
            if ((oneself.BSAnimation.CurAniClip.wrapMode != WrapMode.Loop && oneself.BSAnimation.IsFullNormalize()) ||
                                                           oneself.BSAnimation.CurAniClip.wrapMode == WrapMode.Loop)
            {
			    if (oneself.IsDead == true)
			    {
                    oneself.MyFsm.Fsm.ChangeState(4);
			    }
			    else
			    {
				    oneself.MyFsm.Fsm.ChangeState(29, null, false, false);
			    }
			    return MY_FSM_ACTION_RESULT.FINISH;
            }
            else
            {
                oneself.UpdateAniCurve();
            }
        }

		return MY_FSM_ACTION_RESULT.RUNNING;
    }

    private MY_FSM_ACTION_RESULT OnUpdateAttackDescent()
    {
        // A true result from the descent's Update marks its end, which then leads to the same
        // dead-or-alive transition as the base routine.
        if (oneself.SpecialSkillDescent.Update())
        {
            if (oneself.IsDead == true)
            {
                oneself.MyFsm.Fsm.ChangeState(4);
            }
            else
            {
                oneself.MyFsm.Fsm.ChangeState(29, null, false, false);
            }
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    private MY_FSM_ACTION_RESULT OnUpdateAttackDash()
    {
        if (oneself.SpecialSkillkDash.Update())
        {
            if (oneself.IsDead == true)
            {
                oneself.MyFsm.Fsm.ChangeState(4);
            }
            else
            {
                oneself.MyFsm.Fsm.ChangeState(29, null, false, false);
            }
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT OnLateUpdate()
    {

        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT OnFixedUpdate()
    {

        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override void OnTriggerEnter(Collider other)
    {
        // This only applies while the monster is moving up; touching layer 21 then ends the attack
        // early.
        if (m_IsMoveUp && other.gameObject.layer == 21)
        {
            state.Fsm.ChangeState(29, null, false, false);
        }
    }
}
