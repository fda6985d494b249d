/*
 * Lazily created singleton that owns the main player's input handling. Initialize locates UI
 * anchors by tag, measures the move and zoom screen rects, wires the TPS and quarter-view cameras,
 * and builds one control of each kind. After that, FSM key input and attack, flee and skill
 * presses are forwarded to curControl. The view-change methods swap the enabled camera, curControl
 * and isUseTPSControl together. Update polls the move pad only after Initialize has fully
 * succeeded, and Clear merely stops that polling. The link-attack handler, homing and move pad are
 * created once with the manager and handed to both controls.
 */
using FENBEZO;
using UnityEngine;


public class BSControlMgr
{
	#region Member
	/// <summary>
	/// Filled on the first read of Instance. The constructor is private, so that getter is the only
	/// way to obtain the manager.
	/// </summary>
	static volatile BSControlMgr instance = null;

	protected static float BASIC_DIAGONAL_KEY_VALUE = 0.77f;

	BSControlData				controlData;

	float						viewAngle;

	ComBSCharacter				bsCharacter;
	ComBSMainPlayer				bsMainPlayer;
	ComMyFSM					myFSM;

	/// <summary>
	/// Cleared on every Initialize; StopMove sets or clears the auto-hunt move flag in it.
	/// </summary>
	protected MyBitMask			controlActionBitMask = new MyBitMask();

	bool						isRotateFleeAtTPS;

	Rect						moveCtrlRect;
	Rect						zoomCtrlRect;
	Vector2						moveCtrlCenterPoint = Vector2.zero;	// 이동 버튼 Center 위치.
	Vector2						moveDirection = Vector2.zero;		// 이동 버튼으로 설정 한 방향


	/// <summary>
	/// Homing, the link-attack handler and the move pad are created with the manager and reused
	/// across Initialize calls, which only re-initialize them.
	/// </summary>
	BSCtrlHoming				homing = new BSCtrlHoming();

	BSCtrlLinkAttack			ctrlLinkAttack	= new BSCtrlLinkAttack();		// 스킬 연계 공격 용
	protected FLControlMovePoint	ctrlMovePoint	= new FLControlMovePoint();
	bool						isLiftObject;

	// 공격시 대쉬 거리 관련
	private float elapsedAttkMoveTime = 0.0f;
	private float lastAttkMoveZ = 0.0f;
	private float lastAttkMoveY = 0.0f;

	GameObject					mainCameraGO;
	GameObject					uiCameraGO;
	ComBSTPSViewCamera			cameraTPS;
	ComBSQViewCamera			cameraQView;

	/// <summary>
	/// Null until Initialize runs, then either controlQView or controlTPS.
	/// </summary>
	BSControl					curControl;
	BSControlQView				controlQView;
	BSControlTPS				controlTPS;
	/// <summary>
	/// True means curControl is controlTPS; every view-change method updates this flag together
	/// with curControl.
	/// </summary>
	bool						isUseTPSControl;

	BSPlayerSkill				playerSkill;


	bool						isMoveWhenAttack;			//!< 공격 중 이동 여부.
	bool						isChangeMoveStateWhenAttack;	//!< 공격 중 Move 상태 변경 여부.
	bool						isChangeOtherAttkStateWhenAttack;	//!< 공격 중 다른 공격 상태 변경 여부.
	
	bool						isInitialize;


	public Vector2			MoveCtrlCenterPoint	{ get { return moveCtrlCenterPoint; } }
	public Rect				MoveCtrlRect		{ get { return moveCtrlRect; } }
	public BSControlData	ControlData			{ get { return controlData; } }
	public BSCtrlLinkAttack CtrlLinkAttack		{ get { return ctrlLinkAttack; } }
	public MyBitMask		ControlActionBitMask	{ get { return controlActionBitMask; } }
	public BSCtrlHoming		Homing				{ get { return homing; } }
	public BSControlTPS		ControlTPS			{ get { return controlTPS; } }

	/// <summary>
	/// Besides storing the value, every set stops auto-hunt navigation when the main player has an
	/// auto-hunt component. It passes false to StopNavi when auto hunt is active and true when it
	/// is not.
	/// </summary>
	public bool IsMoveWhenAttack { get { return isMoveWhenAttack; } set 
		{
			isMoveWhenAttack = value;

			if(ComBSMainPlayer.root.BSCharacter != null && ComBSMainPlayer.root.BSCharacter.AutoHunt != null)
			{
				if(ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive)
				{
					ComBSMainPlayer.root.BSCharacter.AutoHunt.StopNavi(false);
				}
				else
				{
					ComBSMainPlayer.root.BSCharacter.AutoHunt.StopNavi(true);
				}
			}
		} }
	public bool IsChangeMoveStateWhenAttack { get { return isChangeMoveStateWhenAttack; } set { isChangeMoveStateWhenAttack = value; } }
	public bool IsChangeOtherAttkStateWhenAttack { get { return isChangeOtherAttkStateWhenAttack; } set { isChangeOtherAttkStateWhenAttack = value; } }
	public bool IsUseTPSControl{ get { return isUseTPSControl; } }
	public BSControl CurControl { get { return curControl; } }
	public	FLControlMovePoint	CtrlMovePoint { get { return ctrlMovePoint; } }

	private delegate void DelegateCBUpdateFunc();
	
	public bool IsAutoCombo
	{
		get { return ctrlLinkAttack.IsAutoCombo; }
		set { ctrlLinkAttack.IsAutoCombo = value; }
	}

	/// <summary>
	/// Applies only when isPvP matches the current mode. For example, a PvP value arriving during
	/// single play is ignored and the flag stays as it was.
	/// </summary>
	public void SetAutoCombo(bool isAutoCombo, bool isPvP)
	{
		// 싱글, pvp 의 정보가 맞아야만 바꿔치기.	[맞지않는 정보가 와도 아무 처리 하지말 것.]
		// 주려면 명확한 정보를 줄 것.
		if ( (DefineNGCGamePlay.IS_PVP() && isPvP) || (!DefineNGCGamePlay.IS_PVP() && !isPvP) )
		{
			ctrlLinkAttack.IsAutoCombo = isAutoCombo;
		}
	}

	private BSControlMgr()
	{

	}
	#endregion // Member


	#region FuncPuble
	public static BSControlMgr Instance
	{
		get
		{
			if ( instance == null )
			{
				instance = new BSControlMgr();
			}

			return instance;
		}
	}

	/// <summary>
	/// 메인 플레이어의 캐릭터 컴포넌트를 갱신합니다.
	/// </summary>
	/// <param name="bsCha"> com bs cha</param>
    public bool Initialize( ComBSMainPlayer bsMPlayer, ComBSCharacter bsCha, BSSkillMgr skillMgr, GameObject mainCamGO, GameObject uiCamGO )
	{
		// Each failed lookup returns false at once and leaves isInitialize untouched, so Update
		// keeps doing nothing. Fields assigned before the failure keep their new values. The order
		// matters: the move rect and center must exist before the controls receive them, and
		// curControl must be set before homing takes it.
		bsMainPlayer		= bsMPlayer;
		bsCharacter 		= bsCha;
		mainCameraGO		= mainCamGO;
		uiCameraGO			= uiCamGO;

		if ( bsCharacter == null )
		{
			return false;
		}

		playerSkill			= bsCharacter.UnitSkill as BSPlayerSkill;
		if ( playerSkill == null )
		{
			return false;
		}
		
		controlData			= NGCDataMgr.Instance.ControlData;
		myFSM				= bsCharacter.GetComponent<ComMyFSM>();

		if ( myFSM == null )
		{
			return false;
		}


		if ( !SetMoveArea() )
		{
			return false;
		}

		if ( !SetZoomArea() )
		{
			return false;
		}


		ctrlLinkAttack.Initialize( playerSkill, bsCharacter, myFSM );

		cameraTPS			= mainCameraGO.GetComponent<ComBSTPSViewCamera>();
		if ( cameraTPS == null )
		{
			return false;
		}

		cameraTPS.target	= bsCharacter.transform;
		cameraTPS.Initialize();


		cameraQView		= mainCameraGO.GetComponent<ComBSQViewCamera>();
		if ( cameraQView == null )
		{
			return false;
		}

		MyFadeoutLineOfSight fadeOut = mainCameraGO.GetComponent <MyFadeoutLineOfSight>();
		fadeOut.Initialize( bsCharacter.transform );

		cameraQView.Initialize( bsCharacter.gameObject );

		// The TPS camera starts disabled so the quarter view is the active one, matching
		// curControl set to controlQView below and isUseTPSControl starting false.
		cameraTPS.enabled	= false;

		controlQView = new BSControlQView();
		controlQView.Initalize( this, cameraQView, bsCharacter, bsMainPlayer, moveCtrlRect, moveCtrlCenterPoint );

		controlTPS = new BSControlTPS();
		controlTPS.Initalize( this, cameraTPS, bsCharacter, bsMainPlayer, moveCtrlRect, moveCtrlCenterPoint );

		curControl			= controlQView;

		// Homming
		homing.Initialize( curControl, controlData, bsCharacter );

		controlActionBitMask.Clear();
		// Writes the field directly, so the property setter's auto-hunt side effect does not run
		// here.
		isMoveWhenAttack = true;

		GameObject ctrlMoveGO = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_CTRL_MOVE );
		if ( ctrlMoveGO == null )
		{
			return false;
		}

		// CallbackNoInput is handed to the move pad as its no-input callback.
		ctrlMovePoint.Initialize( controlData.moveAreaData.areaRateBaseLeftBottom, controlData.moveAreaData.defaultCenterPosRate, ctrlMoveGO , CallbackNoInput );
		
		// Set last, so touch polling in Update begins only after every step above has succeeded.
		isInitialize = true;
		
		return true;
	}


    /// <summary>
    /// Projects the tagged UI anchors to screen pixels with the UI camera, falling back to a tag
    /// lookup when no UI camera was passed. The rect starts at the left-top anchor, and width and
    /// height are differences. With LT at (100, 300) and RB at (300, 100), the result is Rect(100,
    /// 300, 200, -200); the height is negative because screen y grows upward.
    /// </summary>
    bool SetMoveArea()
    {
		if ( uiCameraGO == null )
		{
			uiCameraGO = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_Camera );
		}

		if ( uiCameraGO == null )
		{
			return false;
		}

		GameObject ctrlMoveCenter = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_Move_Center );
		if ( ctrlMoveCenter == null )
		{
			return false;
		}

		var centerPos = uiCameraGO.camera.WorldToScreenPoint( ctrlMoveCenter.transform.position );
		moveCtrlCenterPoint = new Vector2( centerPos.x, centerPos.y );

		GameObject ctrlMoveLT = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_Move_LeftTop );
		if ( ctrlMoveLT == null )
		{
			return false;
		}

		GameObject ctrlMovePB = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_Move_RightBottom );
		if ( ctrlMovePB == null )
		{
			return false;
		}

		Vector3 LT = uiCameraGO.camera.WorldToScreenPoint( ctrlMoveLT.transform.position );
		Vector3 RB = uiCameraGO.camera.WorldToScreenPoint( ctrlMovePB.transform.position );

		moveCtrlRect = new Rect( LT.x, LT.y, RB.x - LT.x, RB.y - LT.y );

		return true;
    }

	/// <summary>
	/// Anchors are left-bottom and right-top, so width and height come out positive when the
	/// anchors sit as named. A missing main camera or pinch component does not fail the call; the
	/// rect is just not passed on. The local mainCameraGO here comes from a tag lookup, not from
	/// the field.
	/// </summary>
	bool SetZoomArea()
	{
		if ( uiCameraGO == null )
		{
			uiCameraGO = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_Camera );
		}


		if ( uiCameraGO == null )
		{
			return false;
		}

		GameObject zoomLB = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_Zoom_LeftBottom );
		if ( zoomLB == null )
		{
			return false;
		}

		GameObject zoomRT = GameObject.FindGameObjectWithTag( DefineSystem.TAG_UI_Zoom_RightTop );
		if ( zoomRT == null )
		{
			return false;
		}

		Vector3 LB = uiCameraGO.camera.WorldToScreenPoint( zoomLB.transform.position );
		Vector3 RT = uiCameraGO.camera.WorldToScreenPoint( zoomRT.transform.position );

		zoomCtrlRect = new Rect( LB.x, LB.y, RT.x - LB.x, RT.y - LB.y );

		GameObject mainCameraGO = GameObject.FindGameObjectWithTag( DefineSystem.TAG_MAIN_CAMERA );
		if ( mainCameraGO != null )
		{
			var camZoomPinch = mainCameraGO.GetComponent<ComBSCameraZoomPinch>();
			if ( camZoomPinch != null )
			{
				camZoomPinch.ZoomRect = zoomCtrlRect;
			}
		}

		return true;
	}
	#endregion // FuncPuble


	#region Func
	/// <summary>
	/// 카메라 방향에 맞춰 캐릭터를 회전시킵니다.
	/// </summary>
	public void RotateFromCurMoveDirection()
	{
		// Chooses the control by the TPS flag rather than through curControl.
		if ( !isUseTPSControl )
		{
			controlQView.RotateFromCurMoveDirection();
		}
		else
		{
			controlTPS.RotateFromCurMoveDirection();
		}
	}

	public bool IsCompleteTargetQuat()
	{
		return curControl.IsCompleteTargetQuat();
	}

	/// <summary>
	/// 플리 입력 시 방향을 회전시키기 위한 함수입니다.
	/// </summary>
	public void RotateFromCurMoveDirectionAtFlee()
	{
		// In quarter view the character snaps to the new facing when the control reports a
		// rotation; in TPS the return value is ignored.
		if ( isUseTPSControl )
			controlTPS.RotateFromCurMoveDirection();
		else if ( controlQView.RotateFromCurMoveDirection() )
			controlQView.ApplyTargetQuat();
	}

	public void SetRotateAfterFleeAtIdle()
	{
		if ( isUseTPSControl )
		{
		}
	}

	/// <summary>
	/// Only the active control's target changes; the inactive control keeps its old one.
	/// </summary>
	public void SetTargetQuat( Quaternion targetQuat )
	{
		curControl.TargetQuat = targetQuat;
	}

	public void InputNormalAttackDown( bool isRealInput = true )
	{
		curControl.InputNormalAttackDown( isRealInput );
	}

	public void InputNormalAttackUp( bool isRealInput = true )
	{
		curControl.InputNormalAttackUp( isRealInput );
	}

	/// <summary>
	/// Toggles between the views. Switching to quarter view also snaps that camera to its target.
	/// Both branches give tpsLookTarget to the TPS control and camera, even when leaving TPS. The
	/// flag flips only after the swap.
	/// </summary>
	public void ChangeCameraView( Transform tpsLookTarget )
	{
		if ( isUseTPSControl )
		{
			cameraQView.enabled		= true;
			cameraTPS.enabled		= false;
			cameraQView.SetPositionFromTarget();

			curControl = controlQView;
			SetLookTarget( tpsLookTarget );
		}
		else
		{
			cameraQView.enabled		= false;
			cameraTPS.enabled		= true;

			curControl = controlTPS;
			SetLookTarget( tpsLookTarget );
		}

		isUseTPSControl = !isUseTPSControl;
	}

	/// <summary>
	/// Does nothing when the quarter view is already active.
	/// </summary>
	public void ChangeQViewCameraView()
	{
		if ( isUseTPSControl )
		{
			cameraQView.enabled = true;
			cameraTPS.enabled	= false;
			cameraQView.SetPositionFromTarget();

			curControl			= controlQView;
			isUseTPSControl		= false;
		}
	}

	public void LookTarget()
	{
		if ( !isUseTPSControl )
		{
			cameraQView.LookTarget();
		}
	}

	public void SetPositionFromTarget()
	{
		cameraQView.SetPositionFromTarget();
	}

	/// <summary>
	/// When TPS is already active only the look target is updated.
	/// </summary>
	public void ChangeTPSCameraView( Transform lookTarget )
	{
		if ( !isUseTPSControl )
		{
			cameraQView.enabled		= false;
			cameraTPS.enabled		= true;

			curControl				= controlTPS;
			isUseTPSControl				= true;

			SetLookTarget( lookTarget );
		}
		else
		{
			SetLookTarget( lookTarget );
		}
	}

	/// <summary>
	/// The TPS control and TPS camera always receive the same target.
	/// </summary>
	public void SetLookTarget( Transform target )
	{
		controlTPS.SetLookTarget( target );
		cameraTPS.SetLookTarget( target );
	}

	public void StopCamera()
	{
		// Pauses both cameras whichever one is enabled; ResumeCamera undoes both.
		cameraQView.IsUpdateStop = true;
		cameraTPS.IsUpdateStop = true;
	}

	public void ResumeCamera()
	{
		cameraQView.IsUpdateStop = false;
		cameraTPS.IsUpdateStop = false;
	}

	public void ConNextAniPlay()
	{

	}

	public void ContKeyStart()
	{
		// Opens or closes the link-attack input window; ContKeyEnd closes it.
		ctrlLinkAttack.InputAllowArea( true );
	}

	public void ContKeyEnd()
	{
		ctrlLinkAttack.InputAllowArea( false );
	}

	public bool InputBuffQuickDown()
	{
		return curControl.InputBuffQuickDown();
	}

	public void InputFleeDown()
	{
		curControl.InputFleeDown();
	}

	public bool InputActiveQuickDown( int pos, bool isRealInput = true )
	{
		return curControl.InputActiveQuickDown( pos, isRealInput );
	}

	public bool InputActiveQuickUp( int pos, bool isRealInput = true )
	{
		return curControl.InputActiveQuickUp( pos, isRealInput );
	}
	#endregion // Func


	#region FSM
    /// <summary>
	/// IDLE 상태 일 때, 컨트롤러 처리. 추상 데이터.
	/// </summary>
	public void KeyInputAtIdle()
	{
		// Does nothing before Initialize assigns curControl. KeyInputAtMove, KeyInputAtAtack and
		// KeyInputAtBePulled have no such check.
		if ( curControl != null )
		{
			curControl.KeyInputAtIdle();
		}
	}

	/// <summary>
	/// MOVE 상태 일 때, 컨트롤러 처리. 추상 데이터.
	/// </summary>
	public void KeyInputAtMove()
	{
		curControl.KeyInputAtMove();
	}

	/// <summary>
	/// ATTACK 상태 일 때, 컨트롤러 처리. 추상 데이터.
	/// ATTACK1 ~ ATTACK13 등.
	/// </summary>
	public void KeyInputAtAtack()
	{
		curControl.KeyInputAtAtack();
	}

	public void KeyInputAtBePulled()
	{
		curControl.KeyInputAtBePulled();
	}


	public void Update()
	{
		if ( isInitialize )
		{
			// Touch polling waits for a fully successful Initialize and stops after Clear.
			ctrlMovePoint.UpdateTouch();
		}
	}

	public void Zoom( bool isZoomIn )
	{
		cameraQView.Zoom( isZoomIn );
	}

	public void CheckChangeMoveStateWhenAttack()
	{
		// Forces MOVE only when that flag is set; otherwise the attack state stays.
		if ( isChangeMoveStateWhenAttack )
		{
			bsCharacter.MyFsm.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.MOVE );
		}
	}

	/// <summary>
	/// CBS 컨트롤 매니저 내부의 데이터를 클리어합니다.
	/// </summary>
	public void Clear()
	{
		// Only turns off polling; cameras, controls and references stay assigned.
		isInitialize = false;
	}

	public void StopMove( bool isStop )
	{
		// Stopping sets the flag and forces IDLE. Resuming only clears the flag and changes no
		// state.
		if ( isStop )
		{
			controlActionBitMask.SetFlags( ( int )DefineGamePlay.CONTROL_ACTION_BITMASK.CLEAR_AUTO_HUNT_MOVE_FLAG );
			bsCharacter.MyFsm.Fsm.ChangeState( ( int )DefineGamePlay.CHARACTER_STATE.IDLE );
		}
		else
		{
			controlActionBitMask.ClearFlags( ( int )DefineGamePlay.CONTROL_ACTION_BITMASK.CLEAR_AUTO_HUNT_MOVE_FLAG );
		}
	}

	public bool IsMove()
	{
		return ctrlMovePoint.IsMove;
	}

	public bool IsInput()
	{
		// True while the move pad is held or any skill input is pending in the link-attack
		// handler.
		return IsMove() || CtrlLinkAttack.IsExistInputSkill;
	}

	public bool IsAutoTargetRotate()
	{
		// Automatic rotation toward a target is allowed only while the move pad is idle.
		if ( IsMove() )
		{
			return false;
		}

		return true;
	}

	#endregion // FSM

	public void CallbackNoInput()
	{
		// The move pad calls this when input stops. Unless auto hunt is active, it resets the pad
		// and releases the link-attack input; during active auto hunt nothing changes.
		if(bsCharacter.AutoHunt == null || !bsCharacter.AutoHunt.IsActive)
		{
			ctrlMovePoint.ResetDefaultValue();
			ctrlLinkAttack.InputUp( true );
		}
	}
}
