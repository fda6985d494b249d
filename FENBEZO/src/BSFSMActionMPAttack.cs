/*
 * Runs a character's attack state. Entry reads the current skill, rotates the character, starts
 * the clip at a chosen offset, applies a move-speed overlap if the skill allows movement, and sets
 * the collision layer. Entry with NGCArgsStateStiff instead resumes the current clip at a stored
 * offset without redoing this setup. Each update ends the state when the clip finishes, unless the
 * link-attack controller advances to a next combo; a separate path handles active auto-hunt. In
 * PvP, the main player also sends a use-skill request and starts a move curve, which exit stops.
 * Other players only cross-fade the clip and go to IDLE when it ends.
 */
using UnityEngine;
using FENBEZO;
using DEFINE = DefineGamePlay;

public class BSFSMActionMPAttack : BSFSMActionMP
{
	#region member variable
	private SolriRel.FLAniCurveProcess			aniCurveProcess;
	private BSSkill								curSkill;
	/// <summary>
	/// Set by SetMoveSpeed from the skill's MOVE bit. Exit and the finish paths read it to decide
	/// whether to remove the speed overlap.
	/// </summary>
	private bool								isAllowMove;
	private bool								isAutoAttackCheck;
	/// <summary>
	/// Set by SetNormalizeAni for the last awakening attack. It lets UpdateSingleWithoutAutoHunt
	/// end that clip before full normalization.
	/// </summary>
	private bool								isSkipAniOnLastGenAttk;
	/// <summary>
	/// Non-null only when the entry args were NGCArgsStateStiff. That selects the resume path in
	/// SetCommonValueOnEnter.
	/// </summary>
	private NGCArgsStateStiff					m_StiffArgs;
	/// <summary>
	/// Chosen on PvP main entry. On exit it decides whether the PvP move is stopped: only ATTK and
	/// BUFF stop it.
	/// </summary>
	private PVP_MOVE_TYPE						m_PvPMoveType;
	/// <summary>
	/// Fetched lazily on the first PvP main entry and reused afterwards.
	/// </summary>
	private ComBSPvPSendMove					m_ComPvPSendMove;
	#endregion



	#region enum
	public enum PVP_MOVE_TYPE
	{
		NONE,
		ATTK,
		BUFF,
	}
	#endregion



	#region public construct function
	public BSFSMActionMPAttack()
	{
		//
		//디버그용 설정
		name = "BSFSMActionMPAttack";
	}
	#endregion



	#region override base member function
	protected override void OnEnterToState( object args )
	{
		base.OnEnterToState( args );
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnLateUpdate()
	{	
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	#endregion



	#region override delegate member function
	/// <summary>
	/// A message re-runs the base entry path with its argument. The hook of the mode bound on first
	/// entry therefore runs again with the new args.
	/// </summary>
	protected override void OnReceiveMessage( object args ) 
	{	
		base.OnEnterToState( args );
	}
	#endregion



	#region member function
	/// <summary>
	/// Movement is allowed only when the MOVE bit is set in Allow_Key. When allowed, the skill
	/// either uses default skill speed handling (passing false) or adds a move-speed overlap under
	/// key -999 with the skill's own percent.
	/// </summary>
	private void SetMoveSpeed()
	{
		if( ((int)curSkill.DBSkill.Allow_Key & ( (int)DefineGamePlay.SKILL_ALLOW_KEY_BIT_MASK.MOVE ) ) > 0 )
		{
			isAllowMove				= true;
		}
		else
		{
			isAllowMove				= false;
		}

		if( isAllowMove )
		{
			if( curSkill.DBSkill.Default_Move_Speed_Control )
			{
				comGeneral.Oneself.UnitStatus.ApplyDefaultSpeedForSkill( false );
			}
			else
			{
				comGeneral.Oneself.UnitStatus.AddOverlapPer( DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, -999, curSkill.DBSkill.Allow_Key_Move_Speed, false );
			}
		}
	}

	/// <summary>
	/// Reverses both adjustments SetMoveSpeed can make: it passes true to default-speed handling
	/// and deletes the -999 overlap. SetCommonValueOnEnter calls it just before SetMoveSpeed, so
	/// the previous skill's settings are removed before the new ones are applied.
	/// </summary>
	private void DeleteMoveSpeed()
	{
		comGeneral.Oneself.UnitStatus.ApplyDefaultSpeedForSkill( true );
		comGeneral.Oneself.UnitStatus.DelOverlapPer( DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, -999 );
	}

	/// <summary>
	/// If the stick is idle and an auto combo or queued skill input exists, auto-target rotation is
	/// tried first and ends the method if it succeeds. Otherwise the character rotates only when
	/// the skill's ROTATE bit is set. It faces the auto-hunt target when hunting without stick
	/// movement, and otherwise the stick direction.
	/// </summary>
	private void Rotate()
	{
		if( !BSControlMgr.Instance.IsMove() )
		{
			if( BSControlMgr.Instance.CtrlLinkAttack.IsAutoCombo || BSControlMgr.Instance.CtrlLinkAttack.IsExistInputSkill )
			{
				if( comGeneral.Oneself.SetAutoTargetRotate() )
				{
					return;
				}
			}
		}
	
		if( ( (int)curSkill.DBSkill.Allow_Key & ( (int)DefineGamePlay.SKILL_ALLOW_KEY_BIT_MASK.ROTATE ) ) > 0 )
		{
			if( comGeneral.Oneself.AutoHunt.IsActive && !BSControlMgr.Instance.IsMove() )
			{
				comGeneral.Oneself.AutoHunt.LookAtAttackTarget();
			}
			else
			{
				BSControlMgr.Instance.RotateFromCurMoveDirection();
			}
		}
	}

	/// <summary>
	/// args is either NGCArgsStateStiff or a boxed int clip index. Any other type makes the resume
	/// check fail and then throws at the int cast.
	/// </summary>
	private void SetCommonValueOnEnter( object args )
	{
		m_StiffArgs = args as NGCArgsStateStiff;

		BSControlMgr.Instance.IsMoveWhenAttack					= false;
		BSControlMgr.Instance.IsChangeMoveStateWhenAttack		= false;

		// Resume path: seeks the current clip to the saved offset and cross-fades it. curSkill,
		// move speed and layer are kept as set by the earlier entry.
		if( m_StiffArgs != null ) // stiff일 때
		{
			int aniIdx			= comGeneral.Oneself.BSAnimation.CurAniClip.idx;

			comGeneral.Oneself.BSAnimation.SetNormalize( aniIdx, m_StiffArgs.normalize );
			comGeneral.Oneself.BSAnimation.CrossFadeClip( aniIdx );
		}
		else
		{
			comGeneral.Oneself.ClearEffect();

			isAutoAttackCheck		= false;
			isSkipAniOnLastGenAttk	= false;

			curSkill				= comGeneral.Oneself.UnitSkill.CurSkill;

			Rotate();

			SetNormalizeAni( (int)args );
			comGeneral.Oneself.BSAnimation.CrossFadeClip( (int)args );
			DeleteMoveSpeed();
			SetMoveSpeed();

			// Pass_Enemy skills put the character on the IMMORTAL layer, and all others on PLAYER.
			// OnExitSingle resets it to PLAYER.
			if( curSkill.DBSkill.Pass_Enemy )
			{
				comGeneral.Oneself.gameObject.layer = (int)DEFINE.BS_LAYER.IMMORTAL;
			}
			else
			{
				comGeneral.Oneself.gameObject.layer = (int)DEFINE.BS_LAYER.PLAYER;
			}
			
			if( comGeneral.Oneself.IsKeepAnimation )
			{
				comGeneral.Oneself.ConditionMask.SetBit( (int)DefineGamePlay.CONDITION_BIT.ANIM_KEEP_ATTACK_OR_DEATH );
			}
		
			comGeneral.Oneself.AutoHunt.EnterOnAttack();

			comGeneral.Oneself.EndStun();
		}
	}

	/// <summary>
	/// The start offset stays 0 unless all of these hold: the awakening skip option is on,
	/// auto-hunt is missing or inactive, and IsMoreThreeAttkInSameSkill returns true. In that case
	/// ATTACK_AWAKE_1 starts at the ratio of start-skip frame to total frames and swaps in the skip
	/// curve. ATTACK_AWAKE_4 only sets the early-end flag.
	/// </summary>
	private void SetNormalizeAni( int aniID )
	{
		float normalize				= 0.0f;
		isSkipAniOnLastGenAttk		= false;
		if( comGeneral.Oneself.m_SkipFramOnAwke.m_IsOn )
		{
			if( comGeneral.Oneself.AutoHunt == null || !comGeneral.Oneself.AutoHunt.IsActive )
			{
				if( BSControlMgr.Instance.CtrlLinkAttack.IsMoreThreeAttkInSameSkill() )
				{
					if( aniID == (int)DefineGamePlay.ANIMATION_PLAYER_ID.ATTACK_AWAKE_1 )
					{
						normalize		= comGeneral.Oneself.m_SkipFramOnAwke.m_StartSkipFrameInFirstGenAttk / comGeneral.Oneself.m_SkipFramOnAwke.TotalFrameInFirstGenAttk;

						comGeneral.Oneself.SetAniCurve( comGeneral.Oneself.m_SkipFramOnAwke.m_StartSkipAniCurve );
					}
					else if( aniID == (int)DefineGamePlay.ANIMATION_PLAYER_ID.ATTACK_AWAKE_4 )
					{
						isSkipAniOnLastGenAttk	= true;
					}
				}
			}
		}

		comGeneral.Oneself.BSAnimation.SetNormalize( aniID, normalize );
	}
	#endregion



	#region implement abstract member function
	/// <summary>
	/// Runs single-play entry first, so curSkill, rotation and isAllowMove are ready before the
	/// use-skill request. The request carries the rotation and the forward vector flattened to x
	/// and z.
	/// </summary>
	protected override void OnEnterPvPMain( object args ) 
	{
		if( m_ComPvPSendMove == null )
		{
			m_ComPvPSendMove		= oneself.GetComponent<ComBSPvPSendMove>();
		}

		OnEnterSingle( args );	

		ComNGCNetIFPvPRoot.root.SendUseSkillReq( comGeneral.Oneself.UnitSkill.CurSkill, comGeneral.Oneself.transform.rotation, new Vector2( comGeneral.Oneself.transform.forward.x, comGeneral.Oneself.transform.forward.z ) );

		m_PvPMoveType			= PVP_MOVE_TYPE.NONE;

		// A buff clip gets BUFF with no curve started. AniCurve_ID above 0 gets ATTK and starts
		// that curve. Otherwise, with movement allowed, a curve is started with an ID of 0 or
		// less, but the type stays NONE, so exit does not stop it.
		if( DefineNGCGamePlay.IS_BUFF_SKILL( comGeneral.Oneself.BSAnimation ) )
		{
			m_PvPMoveType		= PVP_MOVE_TYPE.BUFF;
		}
		else if( comGeneral.Oneself.UnitSkill.CurSkill.DBSkill.AniCurve_ID > 0 )
		{
			m_PvPMoveType		= PVP_MOVE_TYPE.ATTK;
		
			m_ComPvPSendMove.MoveStartAnicurve( comGeneral.Oneself.UnitSkill.CurSkill.DBSkill.AniCurve_ID );
		}
		else if( isAllowMove )
		{
			m_ComPvPSendMove.MoveStartAnicurve( comGeneral.Oneself.UnitSkill.CurSkill.DBSkill.AniCurve_ID );
		}
	}

	/// <summary>
	/// Other players only cross-fade the clip index passed in. No skill, speed or layer setup
	/// happens for them.
	/// </summary>
	protected override void OnEnterPvPOther( object args ) 
	{
		comGeneral.Oneself.BSAnimation.CrossFadeClip( (int)args );
	}

	protected override void OnEnterSingle( object args ) 
	{
		SetCommonValueOnEnter( args );
	}

	protected override void OnExitPvPMain() 
	{
		if( m_PvPMoveType == PVP_MOVE_TYPE.ATTK )
		{
			m_ComPvPSendMove.MoveStopRightNow();
		}
		else if( m_PvPMoveType == PVP_MOVE_TYPE.BUFF )
		{
			m_ComPvPSendMove.MoveStopRightNow();
		}

		OnExitSingle();
	}
	protected override void OnExitPvPOther() 
	{
		comGeneral.Oneself.ClearEffect();
	}

	/// <summary>
	/// Always ends the link attack. Cleanup is skipped while stiff is being applied, so the stiff
	/// resume entry, which skips setup, still finds the skill's layer, speed overlap and effects in
	/// place.
	/// </summary>
	protected override void OnExitSingle() 
	{
		BSControlMgr.Instance.CtrlLinkAttack.EndNotAttack();
		
		if( comGeneral.Oneself.Stiff.StiffStateType != DefineNGCGamePlay.STIFF_STATE_TYPE.APPLY )
		{
			comGeneral.Oneself.ClearEffect();
			
			comGeneral.Oneself.AutoHunt.ExitOnAttack();
			
			comGeneral.Oneself.gameObject.layer	= (int)DEFINE.BS_LAYER.PLAYER;
			if( isAllowMove )
			{
				DeleteMoveSpeed();
			}
		}
	}




	/// <summary>
	/// The PvP main player never uses the auto-hunt path.
	/// </summary>
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain() 
	{
		return UpdateSingleWithoutAutoHunt();
	}
	/// <summary>
	/// Other players go to IDLE with no argument once the clip has fully played.
	/// </summary>
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther() 
	{
		if( comGeneral.Oneself.BSAnimation.IsFullNormalize() )
		{
			state.Fsm.ChangeState( (int)eStateID.IDLE );
			
			return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
		}
		else
		{
			return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
		}
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle() 
	{
		if( comGeneral.Oneself.AutoHunt.IsActive )
		{
			return UpdateSingleWithAutoHunt();
		}
		else
		{
			return UpdateSingleWithoutAutoHunt();
		}
	}

	
	/// <summary>
	/// Out of attack range, player input updates the attack and passes stick input; with no input,
	/// the character walks toward the target. When the clip ends, the state continues only if a
	/// next target is chosen, a next combo exists and advancing succeeds. Otherwise it releases the
	/// auto input (when there was no input), goes IDLE, clears the attack type and removes the
	/// speed overlap.
	/// </summary>
	private FENBEZO.MY_FSM_ACTION_RESULT UpdateSingleWithAutoHunt() 
	{
		if( !comGeneral.Oneself.AutoHunt.CanAttack() ) // 공격 거리가 아니다.
		{
			bool isOnInput = BSControlMgr.Instance.IsInput();

			if( isOnInput )
			{
				comGeneral.Oneself.AutoHunt.UpdateOnAttack( curSkill );

				if( BSControlMgr.Instance.IsMove() )
				{
					BSControlMgr.Instance.KeyInputAtAtack();
				}
			}
			else
			{
				comGeneral.Oneself.AutoHunt.GoToAttackTargetOnAttack();
			}
			
			if( comGeneral.Oneself.BSAnimation.IsFullNormalize() ) // 현재 스킬이 끝난 상황
			{
				bool isActionState				= false;
				
				if( comGeneral.Oneself.AutoHunt.UseSkillOnAttack() ) // 다음 타겟을 설정 했다.
				{
					if( BSControlMgr.Instance.CtrlLinkAttack.IsExistNextCombo ) // 다음 스킬을 계속 사용 할 수 있는 상황이다.
					{
						if( BSControlMgr.Instance.CtrlLinkAttack.NextOnAttack() ) // 다음 스킬로 변경했다.
						{
							isActionState					= true;
						}
					}
				}

				if( !isActionState )
				{
					if( !isOnInput )
					{
						comGeneral.Oneself.AutoHunt.InputUp();
					}

					state.Fsm.ChangeState( (int)eStateID.IDLE );

					comGeneral.Oneself.AttackType						= DefineGamePlay.ATTACK_TYPE.NONE;
					if( isAllowMove )
					{
						DeleteMoveSpeed();
					}
					
					return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
				}
			}
		}
		else
		{
			// In range: when the clip ends, the speed overlap is removed first. Then joystick
			// movement without real input switches to RUN. With an auto combo, RUN also needs a
			// current link skill that is not ACTIVE.
			comGeneral.Oneself.AutoHunt.UpdateOnAttack( curSkill );
			
			if( BSControlMgr.Instance.IsMove() )
			{
				BSControlMgr.Instance.KeyInputAtAtack();
			}
			
			if( comGeneral.Oneself.BSAnimation.IsFullNormalize() )
			{
				if( isAllowMove )
				{
					DeleteMoveSpeed();
				}
				
				if( BSControlMgr.Instance.IsAutoCombo ) // 다음 공격 명령을 받았다.
				{
					if( BSControlMgr.Instance.IsMove() && !BSControlMgr.Instance.CtrlLinkAttack.IsRealInput && BSControlMgr.Instance.CtrlLinkAttack.CurSkill != null && BSControlMgr.Instance.CtrlLinkAttack.CurSkill.DBSkillLink.Skill_Type != DefineNGCGamePlay.SKILL_TYPE.ACTIVE ) // 조이스틱을 조작 중 이다면
					{
						state.Fsm.ChangeState( (int)eStateID.RUN ); // 계속 뛰어준다.
					
						comGeneral.Oneself.AttackType						= DefineGamePlay.ATTACK_TYPE.NONE;
						return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;	
					}
				}
				else
				{
					if( BSControlMgr.Instance.IsMove() && !BSControlMgr.Instance.CtrlLinkAttack.IsRealInput ) // 조이스틱을 조작 중 이다면
					{
						state.Fsm.ChangeState( (int)eStateID.RUN ); // 계속 뛰어준다.
					
						comGeneral.Oneself.AttackType						= DefineGamePlay.ATTACK_TYPE.NONE;
						return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;	
					}
				}
				
				if( BSControlMgr.Instance.CtrlLinkAttack.IsExistInputSkill && BSControlMgr.Instance.CtrlLinkAttack.IsRealInput ) // 다음 공격 명령을 받았다.
				{
					if( !BSControlMgr.Instance.CtrlLinkAttack.NextOnAttack() )
					{
						state.Fsm.ChangeState( (int)eStateID.IDLE ); // 다음 스킬을 사용 할 수 없다면 IDLE로 간다.

						comGeneral.Oneself.AttackType						= DefineGamePlay.ATTACK_TYPE.NONE;
						return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;											
					}
				}
				else // 다음 공격 명령이 없다.
				{		
					// AllowKeyOnAutoHunt is true only around the attempt and is reset to false on
					// both outcomes. The || short-circuits, so NextOnAttack is not called when no
					// skill is picked.
					BSControlMgr.Instance.CtrlLinkAttack.AllowKeyOnAutoHunt( true );
					if( !comGeneral.Oneself.AutoHunt.UseSkillOnAttack() || !BSControlMgr.Instance.CtrlLinkAttack.NextOnAttack()) // 대상이 없거나 다음 공격을 할 수 없다면
					{	
						BSControlMgr.Instance.CtrlLinkAttack.AllowKeyOnAutoHunt( false );

						state.Fsm.ChangeState( (int)eStateID.IDLE );
						
						comGeneral.Oneself.AttackType				= DefineGamePlay.ATTACK_TYPE.NONE;
						return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
					}
					BSControlMgr.Instance.CtrlLinkAttack.AllowKeyOnAutoHunt( false );
				}
			}
		}
				
		// Reached only while the state keeps running, so the animation curve advances every
		// running frame.
		comGeneral.Oneself.UpdateAniCurve();
		
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}

	/// <summary>
	/// Key input is passed on every frame. The clip counts as done at full normalization. For the
	/// flagged last awakening attack with a next combo, it is done earlier, at the end-skip ratio.
	/// When done, the speed overlap is removed and the next combo is tried; if that fails, the
	/// state goes IDLE.
	/// </summary>
	private FENBEZO.MY_FSM_ACTION_RESULT UpdateSingleWithoutAutoHunt() 
	{
		BSControlMgr.Instance.KeyInputAtAtack();
		
		bool isResetAttackType				= false;
		if( isSkipAniOnLastGenAttk && BSControlMgr.Instance.CtrlLinkAttack.IsExistNextCombo )
		{
			// For example, if the end-skip ratio is 0.8, the attack hands over at 80% of the clip
			// instead of waiting for 100%.
			if( comGeneral.Oneself.BSAnimation.Normalize() >= ( comGeneral.Oneself.m_SkipFramOnAwke.m_EndSkipFrameInLastGenAttk / comGeneral.Oneself.m_SkipFramOnAwke.TotalFrameInLastGenAttk ) )
			{
				isResetAttackType		= true;
			}
			else if( comGeneral.Oneself.BSAnimation.IsFullNormalize() )
			{
				isResetAttackType		= true;
			}
		}
		else if( comGeneral.Oneself.BSAnimation.IsFullNormalize() )
		{
			isResetAttackType			= true;
		}

		if( isResetAttackType )
		{
			if( isAllowMove )
			{
				DeleteMoveSpeed();
			}
			
			if( !BSControlMgr.Instance.CtrlLinkAttack.NextOnAttack() ) // 다음 스킬을 사용 할 수 없다면
			{
				state.Fsm.ChangeState( (int)eStateID.IDLE ); // IDLE로 간다.
		
				comGeneral.Oneself.AttackType				= DefineGamePlay.ATTACK_TYPE.NONE;
		
				return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;	
			}
		}
				
		comGeneral.Oneself.UpdateAniCurve();
		
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	#endregion
}
