/*
 * NGCErrorCodeMgr turns error codes handled by the SolriRel base manager into game behavior: retry
 * prompts, data-resync prompts, notices, app exit, return to login, and a fallback for unknown
 * error numbers. Most handlers first enable the modal camera, then show a localized BSModalDlgMgr
 * dialog whose OK callback runs the follow-up action. OnRegisterSyncFunc binds the sync function
 * IDs to UI refresh methods. A single instance is created lazily through Instance.
 */
using UnityEngine;

public class NGCErrorCodeMgr : SolriRel.FLErrorCodeMgr
{
	// 웹 결과 ErrorCode (DefineError.ERROR_NO 의 번호)
	public enum DB_ERROR_CODE
	{
		NONE				= 0,
		PARSE				= (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR,
		GOLD_NEED_CHECK		= (int)DefineError.ERROR_NO.NOT_ENOUGH_GOLD,
		DB_NEED_JEWEL		= (int)DefineError.ERROR_NO.NOT_ENOUGH_JEWEL,
		DUPLICATED_ENTRY	= (int)DefineError.ERROR_NO.ALREADY_BUYING_RECEIPT,	// 중복 영수증 (추정)
		PERMISSION_DENIED	= -1,	// 값은 근거 없음: DefineError.ERROR_NO 에 해당 번호가 없음
	}

	// 클라이언트 에러 코드 (ProcessClientFatalError(int ...) 에 넘기므로 int 상수; DefineError.ERROR_NO 의 번호)
	public class CLIENT_ERR_CODE
	{
		public const int UI_INITIALIZE_ERROR = (int)DefineError.ERROR_NO.UI_LOBBY_INFINITE_SCROLLVIEW_INIT;	// UI_InfiniteScrollView 초기화 실패
	}

	// 동기화 함수 ID (에러 코드 데이터의 동기화 함수 번호; 값은 근거 없음, 등록 순서대로 1부터)
	public enum ZENRERO_ERROR_SYNC_FUNC_ID
	{
		SUMMON_INVEN_LIST = 1,
		BOARD_LIST,
		POSTBOX_LIST,
		RENEW_SEASON,
	}

	/// <summary>
	/// A private constructor means Instance is the only way to get an object.
	/// </summary>
	private NGCErrorCodeMgr() {}

	private static volatile NGCErrorCodeMgr instance;

	/// <summary>
	/// The first access creates the object, and later accesses return that same object.
	/// </summary>
	public static NGCErrorCodeMgr	Instance
	{
		get
		{
			if( instance == null )
			{
				instance = new NGCErrorCodeMgr();
			}
			return instance;
		}
	}

	#region implement
	protected override bool OnInit()
	{
		return true;
	}

	protected override void OnRetry( SolriRel.FLDBErrorCode dbErr, object args )
	{
		ComNGCApp.root.CameraList.EnableOnModalCamera( true );
	}

	protected override void OnRetryWeb( SolriRel.FLDBErrorCode dbErr, SolriRel.FLWCFWeb web, object args )
	{
		// With a null web object, nothing is shown and the modal camera is left as it is.
		if( web != null )
		{
			ComNGCApp.root.CameraList.EnableOnModalCamera( true );
			// OK calls web.Retry to resend the failed request, while Cancel has no callback.
			BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( dbErr.TextID ), BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc( web.Retry ), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
	}
	
	protected override void OnSync( SolriRel.FLDBErrorCode dbErr, BSModalDlgMgr.DelegateFunc syncFunc, object args )
	{
		// This is a one-button dialog, so the resync callback runs when the player presses OK.
		BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( dbErr.TextID ), BSModalDlgMgr.TYPE.OK, syncFunc, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
	}
	
	protected override void OnNotice( SolriRel.FLDBErrorCode dbErr, object args )
	{
		ComNGCApp.root.CameraList.EnableOnModalCamera( true );
		
		// Any other argument type, including null, is treated as having zero arguments.
		SolriRel.FLErrorArgs errArgs = args as SolriRel.FLErrorArgs;

		int argsCnt = 0;
		if( errArgs != null )
		{
			argsCnt = errArgs.args.Count;
		}
		
		// One to three arguments are passed separately as format values, and any other count
		// matches no case.
		switch( argsCnt )
		{
		case 0:
			// This passes one empty string as the only format argument.
			Notice( dbErr, string.Empty );
			break;
		case 1:
			Notice( dbErr, errArgs.args[0] );
			break;
		case 2:
			Notice( dbErr, errArgs.args[0], errArgs.args[1] );
			break;
		case 3:
			Notice( dbErr, errArgs.args[0], errArgs.args[1], errArgs.args[2] );
			break;
		}
	}

	private void Notice( SolriRel.FLDBErrorCode dbErr, params object[] args )
	{
		string errorCodeText = string.Empty;
		
		if( ComNGCApp.root.showErrorCodeOnPopup )
		{
			// The raw code is appended on its own line in parentheses, so code 42 becomes "\n
			// (42)".
			errorCodeText = string.Format( "\n ({0})", dbErr.ErrorCode );
		}
		
		// When ShowPopup is false, the notice produces no dialog at all.
		if( dbErr.ShowPopup )
		{
			BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( dbErr.TextID, args ) + errorCodeText, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
	}
	
	protected override void OnExit( SolriRel.FLDBErrorCode dbErr, object args )
	{
		ComNGCApp.root.CameraList.EnableOnModalCamera( true );
		// With a popup, termination waits for OK. Without one, the app terminates immediately.
		if( dbErr.ShowPopup )
		{
			BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( dbErr.TextID ), BSModalDlgMgr.TYPE.OK, new BSModalDlgMgr.DelegateFunc( ComNGCApp.root.Terminate ), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
		else
		{
			ComNGCApp.root.Terminate();
		}
	}
	
	protected override void OnRestart( SolriRel.FLDBErrorCode dbErr, object args )
	{
		ComNGCApp.root.CameraList.EnableOnModalCamera( true );
		// With a popup, the return to login waits for OK. Without one, it happens immediately.
		if( dbErr.ShowPopup )
		{
			BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( dbErr.TextID ), BSModalDlgMgr.TYPE.OK, new BSModalDlgMgr.DelegateFunc( GoToLoginScene ), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
		else
		{
			GoToLoginScene();
		}
	}

	private void GoToLoginScene()
	{	
		// Clearing the session ID means the login scene starts without the old session.
		NGCGameDocument.Instance.SID = string.Empty;

		// This releases the screen lock so the login scene is not left blocked by it.
		BSModalDlgMgr.root.screenLockPanel.UnLock();
		
		if( ComNGCApp.root.useWELVIVIK )
		{
			NPAccountMgr.Instance.UnlockProcess();
		}

		// The lobby chat root object is destroyed only if it exists, so it does not carry over
		// into the login scene.
		if( ComNGCNetIFLobbyChatRoot.root != null )
		{
			GameObject.Destroy( ComNGCNetIFLobbyChatRoot.root );
		}

		NGCResMgr.Instance.LoadSet( NGCResMgr.PROC_SET_TYPE.SCENE_LOGIN, ComNGCSceneLogin.LoadResultScene, true, true );
	}

	protected override void OnSendServer( SolriRel.FLDBErrorCode dbErr, SolriRel.FLErrorInformation info, object args )
	{

	}

	
	protected override void OnSendServerWithoutErrCode( int errorNo, SolriRel.FLErrorInformation info, object args )
	{
		
	}

	protected override void OnNotFoundErrorNo( int errorNo, string stackTrace, object args )
	{
		ComNGCApp.root.CameraList.EnableOnModalCamera( true );
		// An unregistered number has no text ID to look up, so the number itself is shown, and OK
		// terminates the app.
		BSModalDlgMgr.root.ShowDlg( errorNo.ToString(), BSModalDlgMgr.TYPE.OK, new BSModalDlgMgr.DelegateFunc( ComNGCApp.root.Terminate ), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
	}

	protected override void OnRegisterSyncFunc()
	{
		// Each ID must match its ZENRERO_ERROR_SYNC_FUNC_ID value so that error data naming that
		// number reaches the right refresh method.
		AddSysnFunc( (int)ZENRERO_ERROR_SYNC_FUNC_ID.SUMMON_INVEN_LIST,		UI_Summon_Board.UpdateSummonInvenList );
		AddSysnFunc( (int)ZENRERO_ERROR_SYNC_FUNC_ID.BOARD_LIST,			UI_Summon_Board.UpdateCooperationBoard );
		AddSysnFunc( (int)ZENRERO_ERROR_SYNC_FUNC_ID.POSTBOX_LIST,			UI_Postbox.Renew );
		AddSysnFunc( (int)ZENRERO_ERROR_SYNC_FUNC_ID.RENEW_SEASON,			UI_Card_BT.NewSeason );
	}

	protected override void OnSendServerUnhandledException( SolriRel.FLErrorInformation info, bool isCrashReport )
	{

	}
	#endregion
}
