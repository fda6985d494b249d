/*
 * Abstract FSM action that sends enter, update and exit to one of three sets of subclass hooks:
 * PvP main player, PvP other player, or single play. Initialization fetches ComBSFSMPGeneral and
 * ComBSCharacter from the agent. On the first entry it creates a delegate holder and binds one
 * hook set through SetDelegateInFsm. Every later enter, update and exit invokes the stored
 * delegates. Update therefore depends on at least one entry having happened first.
 */
using UnityEngine;

public abstract class BSFSMActionMP : FENBEZO.MyFSMAction
{
	#region abstract member function
	protected abstract void OnEnterPvPMain( System.Object args );
	protected abstract void OnEnterPvPOther( System.Object args );
	protected abstract void OnEnterSingle( System.Object args );

	protected abstract FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain();
	protected abstract FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther();
	protected abstract FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle();

	protected abstract void OnExitPvPMain();
	protected abstract void OnExitPvPOther();
	protected abstract void OnExitSingle();
	#endregion



	#region implement member variable
	protected ComBSFSMPGeneral			comGeneral;
	protected ComBSCharacter			oneself;
	#endregion



	#region delegate
	protected NGCDelegateFsmInfo		m_DelegateFsmInfo = null;
	#endregion



	#region override base member function
	/// <summary>
	/// Returns false when either component is missing from the agent. Both components are read by
	/// the subclasses and by SetDelegateInFsm.
	/// </summary>
	protected override bool OnInitialize()
	{
		comGeneral				= agent.GetComponent<ComBSFSMPGeneral>();
		if( comGeneral == null )
		{
			return false;
		}

		oneself					= agent.GetComponent<ComBSCharacter>();
		if( oneself == null )
		{
			return false;
		}

		return true;
	} 

	protected override void OnEnterToState( System.Object args )
	{
		// The hook set is chosen only once, on first entry, from the PvP mode and main-player
		// check at that moment. Later entries reuse it even if those conditions have changed.
		if( m_DelegateFsmInfo == null )
		{
			m_DelegateFsmInfo = new NGCDelegateFsmInfo();
			SetDelegateInFsm();
		}

		if( m_DelegateFsmInfo != null )
		{
			m_DelegateFsmInfo.dfEnter.Invoke( args );
		}
	}

	/// <summary>
	/// If the state is exited before any entry, the holder is still null and no exit hook runs.
	/// </summary>
	protected override void OnExitToState()
	{
		if( m_DelegateFsmInfo != null )
		{
			m_DelegateFsmInfo.dfExit.Invoke();
		}
	}

	/// <summary>
	/// Precondition: OnEnterToState must have run at least once, because the holder is only created
	/// there.
	/// </summary>
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdate()
	{
		return m_DelegateFsmInfo.dfUpdate.Invoke();	
	}
	#endregion



	#region implement delegate member function 
	/// <summary>
	/// These private wrappers forward to the abstract hooks. SetDelegateInFsm stores them in the
	/// delegate holder.
	/// </summary>
	private void EnterPvPMain( object args )
	{
		OnEnterPvPMain( args );	
	}
	private void EnterPvPOther( object args )
	{
		OnEnterPvPOther( args );	
	}

	private void EnterSingle( object args )
	{
		OnEnterSingle( args );
	}

	private void ExitPvPMain()
	{
		OnExitPvPMain();
	}
	private void ExitPvPOther()
	{
		OnExitPvPOther();
	}

	private void ExitSingle()
	{
		OnExitSingle();
	}

	private FENBEZO.MY_FSM_ACTION_RESULT UpdatePvPMain()
	{
		return OnUpdatePvPMain();
	}
	private FENBEZO.MY_FSM_ACTION_RESULT UpdatePvPOther()
	{
		return OnUpdatePvPOther();
	}

	private FENBEZO.MY_FSM_ACTION_RESULT UpdateSingle()
	{
		return OnUpdateSingle();
	}

	/// <summary>
	/// Reads oneself, so it relies on a successful OnInitialize. The three branches differ only in
	/// which wrapper trio fills dfEnter, dfUpdate and dfExit.
	/// </summary>
	private void SetDelegateInFsm()
	{
		if( DefineNGCGamePlay.IS_PVP() )
		{
			if( DefineNGCGamePlay.IS_MAIN_PLAYER( oneself ) )
			{
				m_DelegateFsmInfo.dfEnter		= EnterPvPMain;
				m_DelegateFsmInfo.dfUpdate		= UpdatePvPMain;
				m_DelegateFsmInfo.dfExit		= ExitPvPMain;
			}
			else
			{
				m_DelegateFsmInfo.dfEnter		= EnterPvPOther;
				m_DelegateFsmInfo.dfUpdate		= UpdatePvPOther;
				m_DelegateFsmInfo.dfExit		= ExitPvPOther;
			}
		}
		else
		{
			m_DelegateFsmInfo.dfEnter				= EnterSingle;
			m_DelegateFsmInfo.dfUpdate				= UpdateSingle;
			m_DelegateFsmInfo.dfExit				= ExitSingle;
		}
	}
	#endregion
}
