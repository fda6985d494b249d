/*
 * Base class for player control schemes: it holds the manager's shared helpers and the character's
 * references, and turns button presses into FSM state changes or skill-link input. Derived
 * controls fill in the per-state key handling (idle, move, attack, pulled) and SetMoveState. The
 * shared members are here. Initialize copies the link-attack handler, control data and homing from
 * one BSControlMgr, so every control built by that manager drives the same objects. Initialize
 * must run before any other member, because each helper dereferences the fields it sets.
 */
using UnityEngine;


#region Abstract
public abstract partial class BSControl
{
	protected static float BASIC_DIAGONAL_KEY_VALUE = 0.77f;

	protected Quaternion	targetQuat;
	protected Rect			moveCtrlRect;

	/// <summary>
	/// Set to the same value as moveCtrlCenterPoint in Initialize and never written again in this
	/// class, so it keeps the starting center even if the working center is moved.
	/// </summary>
	protected Vector2		baseMoveCtrlCenterPoint = Vector2.zero;
	protected Vector2		moveCtrlCenterPoint = Vector2.zero;	// 이동 버튼 Center 위치.
	protected Vector2		moveDirection;

	protected BSCtrlHoming homing;
	protected BSControlData controlData;
	protected ComBSCharacter bsCharacter;
	protected ComBSMainPlayer mainPlayer;
	protected ComMyFSM myFSM;
	protected BSControlMgr controlMgr;
	protected BSCtrlLinkAttack ctrlLinkAttack;
	protected bool controlMoveTouchStart;

	public Quaternion TargetQuat { get { return targetQuat; } set { targetQuat = value; } }

	/// <summary>
	/// Empty in the base class, so calling it on a control that does not override it has no effect.
	/// </summary>
	public virtual void	SetHoming( DefineGamePlay.ANIMATION_PLAYER_ID aniID )
	{

	}


	public enum ZOOM_TYPE
	{
		NONE,
		ZOOM_IN,
		ZOOM_OUT,
	}

	public abstract void KeyInputAtIdle();

	public abstract void KeyInputAtMove();

	public abstract void KeyInputAtAtack();

	public abstract void KeyInputAtBePulled();

	public abstract void OnUpdateMoveOnAttack();

	protected abstract void SetMoveState( DefineGamePlay.CONTROL_TPS_MOVE_DIR dir, Quaternion quat );


	/// <summary>
	/// Protected, so only derived controls can call it. It pulls the link-attack handler, control
	/// data and homing from the manager instead of creating its own, so all controls share them. It
	/// also clears the touch-start flag.
	/// </summary>
	protected void Initialize( BSControlMgr controlMgr, ComBSCharacter bsCharacter, ComBSMainPlayer mainPlayer, Rect moveCtrlRect, Vector2 moveCtrlCenterPoint )
	{
		this.controlMgr			= controlMgr;
		ctrlLinkAttack			= controlMgr.CtrlLinkAttack;
		controlData				= controlMgr.ControlData;
		homing					= controlMgr.Homing;
		myFSM					= bsCharacter.MyFsm;
		this.bsCharacter		= bsCharacter;
		this.mainPlayer			= mainPlayer;
		this.moveCtrlRect		= moveCtrlRect;
		this.moveCtrlCenterPoint	= moveCtrlCenterPoint;
		baseMoveCtrlCenterPoint = moveCtrlCenterPoint;
		controlMoveTouchStart	= false;
	}

	/// <summary>
	/// Both refs are overwritten and their incoming values ignored; Unity's GetAxis gives values in
	/// -1..1 for the named input axes.
	/// </summary>
	protected void GetKeyValue( ref float frontMoveValue, ref float sideMoveValue )
	{
		frontMoveValue	= Input.GetAxis( "Vertical" );
		sideMoveValue	= Input.GetAxis( "Horizontal" );
	}
}
#endregion // Abstract


#region MoveFunc
public partial class BSControl
{
	/// <summary>
	/// Lerp is given a fixed rotateSpeed, not one scaled by time, so each call covers about that
	/// fraction of the remaining gap. With 0.2, roughly 80% of the angle is left after one call,
	/// 64% after two, and so on. The turn only nears targetQuat, so callers check
	/// IsCompleteTargetQuat.
	/// </summary>
	public void UpdateRotate()
	{
		bsCharacter.transform.rotation = Quaternion.Lerp( bsCharacter.transform.rotation, targetQuat, controlData.qviewControlData.rotateSpeed );
	}

	/// <summary>
	/// The derived hook runs only while moving during attacks is allowed and the move pad is not
	/// being pressed. A pressed pad suppresses it entirely.
	/// </summary>
	public void UpdateMoveOnAttack()
	{
		if ( controlMgr.IsMoveWhenAttack )
		{
			bool isMove = controlMgr.CtrlMovePoint.IsMove;
			if ( !isMove )
			{
				OnUpdateMoveOnAttack();
			}
		}
	}

	/// <summary>
	/// Snaps to the target at once, skipping the gradual turn in UpdateRotate.
	/// </summary>
	public void ApplyTargetQuat()
	{
		bsCharacter.transform.rotation = targetQuat;
	}

	/// <summary>
	/// NONE maps to IDLE and PUT to PUT_IDLE. Every other attach state, such as LIFT, falls through
	/// to LIFT_IDLE.
	/// </summary>
	protected void SetIdleState()
	{
		if ( bsCharacter.ObjAttachState == DefineGamePlay.BS_PLAYER_OBJECT_ATTACH_STATE.NONE )
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.IDLE );
		}
		else if ( bsCharacter.ObjAttachState == DefineGamePlay.BS_PLAYER_OBJECT_ATTACH_STATE.PUT )
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.PUT_IDLE );
		}
		else
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.LIFT_IDLE );
		}
	}

	public bool IsCompleteTargetQuat()
	{
		// The facing counts as done when less than 2 degrees remain. With the Lerp in UpdateRotate
		// the angle shrinks each call but only gets close to zero, so a threshold is needed.
		return Quaternion.Angle( targetQuat, bsCharacter.transform.rotation ) < 2.0f;
	}

	/// <summary>
	/// Cycles the held-object action by attach state: LIFT goes to LIFT_PUT, PUT goes to PUT_THROW,
	/// and anything else starts a LIFT.
	/// </summary>
	public void InputActionObject()
	{
		if ( bsCharacter.ObjAttachState == DefineGamePlay.BS_PLAYER_OBJECT_ATTACH_STATE.LIFT )
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.LIFT_PUT );
		}
		else if ( bsCharacter.ObjAttachState == DefineGamePlay.BS_PLAYER_OBJECT_ATTACH_STATE.PUT )
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.PUT_THROW );
		}
		else
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.LIFT );
		}
	}

	public bool InputSkillFlee()
	{
		// Compares the state type (TypeID), not the exact state ID, so any idle-, move- or
		// flee-type state qualifies. Fleeing again while already fleeing is allowed. The result is
		// whatever ChangeState reports.
		if ( myFSM.Fsm.CurState.TypeID == ( int )DefineGamePlay.CHARACTER_STATE_TYPE.IDLE
			|| myFSM.Fsm.CurState.TypeID == ( int )DefineGamePlay.CHARACTER_STATE_TYPE.MOVE
			|| myFSM.Fsm.CurState.TypeID == ( int )DefineGamePlay.CHARACTER_STATE_TYPE.SKILL_GENARAL_FLEE
			|| myFSM.Fsm.CurState.TypeID == ( int )DefineGamePlay.CHARACTER_STATE_TYPE.SKILL_ACTIVE_FLEE
			|| myFSM.Fsm.CurState.TypeID == ( int )DefineGamePlay.CHARACTER_STATE_TYPE.SKILL_FLEE )
		{
			return myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.SKILL_FLEE );
		}

		return false;
	}

	public bool ThrowObject()
	{
		// Only the two lifting states may throw; from any other state nothing changes and false is
		// returned.
		if ( bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.LIFT_IDLE
			|| bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.LIFT_MOVE )
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.LIFT_THROW );
			return true;
		}

		return false;
	}

	public void InputNormalAttackDown( bool isRealInput = true )
	{
		// While lifting, the attack button throws the object instead of attacking. Otherwise it
		// sends the general-attack link, chosen by IsAwake, to the link-attack handler.
		if ( bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.LIFT_IDLE
			|| bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.LIFT_MOVE )
		{
			myFSM.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.LIFT_THROW );
		}
		else
		{
			ctrlLinkAttack.InputDown( NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink( bsCharacter.IsAwake ), isRealInput );
		}
	}

	public void InputNormalAttackUp( bool isRealInput = true )
	{
		// Unlike the press, the release has no lifting check, so it always reaches the link-attack
		// handler.
		ctrlLinkAttack.InputUp( NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink( bsCharacter.IsAwake ), isRealInput );
	}

	public void InputFleeDown()
	{
		// The cooldown display starts only when the flee state change succeeded and the in-game
		// panel exists.
		if ( InputSkillFlee() )
		{
			if ( NGCUIInGamePanelPlay.root != null )
			{
				NGCUIInGamePanelPlay.root.PlayFleeCoolTime( bsCharacter.DataFlee.fleeCoolTime );
			}
		}
	}

	public bool InputActiveQuickDown( int pos, bool isRealInput = true )
	{
		// While the slot at pos is cooling down, the press is dropped and false is returned.
		// Otherwise the slot's selected link is forwarded.
		if ( !NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink( pos ) )
		{
			BSSkillLink link = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink( pos );
			ctrlLinkAttack.InputDown( link, isRealInput );

			return true;
		}

		return false;
	}

	public bool InputActiveQuickUp( int pos, bool isRealInput = true )
	{
		// Same cooldown gate as the press, so a release during cooldown is also dropped.
		if ( !NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink( pos ) )
		{
			BSSkillLink link = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink( pos );
			ctrlLinkAttack.InputUp( link, isRealInput );

			return true;
		}

		return false;
	}

	public bool InputBuffQuickDown()
	{
		// Both branches apply the same checks: buff cooldown, then state IDLE, MOVE or SKILL_FLEE
		// by exact ID, then UseSkill. They differ only after success. PvP switches the scene UI to
		// USE_BUFF, and other modes start the buff cooldown in the skill tree. True comes back
		// only when UseSkill succeeds.
		if ( DefineNGCGamePlay.IS_PVP() )
		{
			if ( !NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnBuffSkillLink() )
			{
				BSSkill selSkill = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkill();
				if ( bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.IDLE
					|| bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.MOVE
					|| bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.SKILL_FLEE )
				{
					if ( bsCharacter.UnitSkill.UseSkill( selSkill ) )
					{
						ComNGCScenePvP.root.SetUIControlState( ComNGCScenePvP.UI_CONTROL_STATE.USE_BUFF );
						return true;
					}
				}
			}
			return false;
		}
		else
		{
			if ( !NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnBuffSkillLink() )
			{
				BSSkill selSkill = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkill();
				if ( bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.IDLE
					|| bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.MOVE
					|| bsCharacter.MyFsm.Fsm.CurState.ID == ( int )DefineGamePlay.CHARACTER_STATE.SKILL_FLEE )
				{
					if ( bsCharacter.UnitSkill.UseSkill( selSkill ) )
					{
						NGCCharacterMgr.Instance.ChaSkillTree.SetCoolTimeToBuff();
						return true;
					}
				}
			}
		}

		return false;
	}
}
#endregion // MoveFunc
