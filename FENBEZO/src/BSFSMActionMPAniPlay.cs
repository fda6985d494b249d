/*
 * Plays one animation clip on entry and returns to IDLE once the clip has fully played. PvP and
 * single play behave the same, because the PvP hooks forward to the single-play ones.
 */
using UnityEngine;

public class BSFSMActionMPAniPlay : BSFSMActionMP
{	
	public BSFSMActionMPAniPlay()
	{
		//
		//디버그용 설정
		name = "BSFSMActionMPAniPlay";
	}
	
	
	#region virtual member function
	/// <summary>
	/// The late and fixed updates do no work and only report RUNNING.
	/// </summary>
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnLateUpdate()
	{	
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	#endregion
	



	#region override abstract member function
	protected override void OnEnterPvPMain( object args ) 
	{
		OnEnterSingle( args );	
	}

	protected override void OnEnterPvPOther( object args ) 
	{
		OnEnterSingle( args );	
	}

	/// <summary>
	/// args is expected to be a boxed int clip index. Null skips playback, and any other type
	/// throws at the cast.
	/// </summary>
	protected override void OnEnterSingle( object args ) 
	{
		if( args != null )
		{
			int aniIdx				= (int)args;
			
			comGeneral.Oneself.BSAnimation.PlayClip( aniIdx );
		}
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain() 
	{
		return OnUpdateSingle();	
	}
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther() 
	{
		return OnUpdateSingle();	
	}

	/// <summary>
	/// Each update finishes once the animation reports full normalization, switching the FSM to
	/// IDLE with a boxed true argument. Until then it keeps running.
	/// </summary>
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle() 
	{
		if( comGeneral.Oneself.BSAnimation.IsFullNormalize() )
		{
			state.Fsm.ChangeState( (int)eStateID.IDLE, (object)true );
			
			return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
		}
		else
		{
			return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
		}
	}

	protected override void OnExitPvPMain() 
	{
		OnExitSingle();	
	}
	protected override void OnExitPvPOther() 
	{
		OnExitSingle();	
	}

	/// <summary>
	/// Nothing to undo on exit, since entry only started a clip.
	/// </summary>
	protected override void OnExitSingle() 
	{
		
	}
	#endregion
}
