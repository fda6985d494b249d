/*
 * Runs the in-game UI root. Awake registers a static root, and Start fixes the NGUI root height
 * from the screen size. Initialize runs setup on every listed panel. The class also owns an icon
 * texture loader and a countdown coroutine that restarts story mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SolriRel;

public class NGCUIInGameMgr : MonoBehaviour
{
	public static NGCUIInGameMgr root;

	public NGCUIIcon			preNGCUIIcon		= null;
	public List<NGCUIInGamePanel>	panelList			= new List<NGCUIInGamePanel>();

	public TextureLoader		Texture_Loader_Icon	= new TextureLoader();

	/// <summary>
	/// The countdown length in seconds, used for both the loop count and the numbers shown.
	/// </summary>
	private const int			m_AutoStartWaitTime	= 5;

	// 실제 개체는 0에서 시작합니다.
	public enum PANEL
	{
		/// <summary>
		/// These values index panelList, so the list must hold the panels in this order: PLAY_HUD
		/// 0, ALPHA 1, ALPHA2 2, ALPHA3 3.
		/// </summary>
		PLAY_HUD,
		ALPHA,
		ALPHA2,
		ALPHA3,

		END,
	}

	void Awake()
    {
		root			= this;
	}
	
	// Use this for initialization
	void Start()
	{
		UIRoot		uiRoot = GetComponent<UIRoot>();
		if( uiRoot != null )
		{
			// Integer division is used. At 1920x1080, pos is 120 and scale is 9, so manualHeight
			// is 576.
			int			control_ui_pos = Screen.width / 16;
			int			control_ui_scale = Screen.height / control_ui_pos;

            uiRoot.scalingStyle = UIRoot.Scaling.FixedSize;
			uiRoot.manualHeight = 64 * control_ui_scale;
		}
	}

	public void Initialize()
	{
		foreach( NGCUIInGamePanel ngcUIGamePanel in panelList )
		{
			// Null entries in panelList are skipped rather than stopping the loop.
			if( ngcUIGamePanel != null )
			{
				ngcUIGamePanel.Initialize();
			}
		}
	}

	public void InitData()
	{
	}

	public void InitTextureLoader()
	{
		// 아이콘
		Texture_Loader_Icon.Init( NGCResMgr.NGC_RESOURCE_TYPE.IMG_ICON, 30 );
	}


	public UIAtlas GetItemIconAtlas( DefineNGCGamePlay.ITEM_TYPE eType )
	{
		return null;
	}

	public void ShowControlView( bool isShow )
	{
	}

	void OnApplicationPause( bool pauseStatus )
	{
	}

	void OnDestroy()
	{
		// The loader is destroyed and root is cleared so nothing keeps using this manager after it
		// is gone.
		Texture_Loader_Icon.Destroy();
		root = null;
	}

	public void playAutoStartWaitCoroutine()
	{
		NGCInGameStoryModeMgr.Instance.AutoStartWaitProcess = true;
		// The coroutine is started by name so that StopCoroutine with the same string can stop it;
		// rename both together.
		StartCoroutine( "autoStartWaitProcess" );
	}

	public void stopAutoStartWaitCoroutine()
	{
		// The panel is hidden only when a wait is marked as running, but the coroutine is stopped
		// every time.
		if( NGCInGameStoryModeMgr.Instance.AutoStartWaitProcess == true )
		{
			NGCInGameStoryModeMgr.Instance.AutoStartWaitProcess = false;
			NGCUIInGamePanelPlay.root.hideAutoStartWaitTime();
		}

		StopCoroutine( "autoStartWaitProcess" );
	}

	public IEnumerator autoStartWaitProcess()
	{
		string waitStr = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Result_AutoWait );
		string waitCntStr = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Ingame_AutoStart_ReEnterCount );

		NGCUIInGamePanelPlay.root.showAutoStartWaitTime( waitStr );

		// The first second shows the plain wait text, then 5 down to 1 for a second each, then 0
		// and ReStart, about six seconds in total.
		yield return new WaitForSeconds(1.0f);

		for( int i = 0; i < m_AutoStartWaitTime; i++ )
		{		
			int remainingTime = m_AutoStartWaitTime - i;
			NGCUIInGamePanelPlay.root.showAutoStartWaitTime( string.Format( waitCntStr, remainingTime ) );
			yield return new WaitForSeconds(1.0f);
		}
		NGCUIInGamePanelPlay.root.showAutoStartWaitTime( string.Format( waitCntStr, 0 ) );
		
		NGCInGameStoryModeMgr.Instance.ReStart();

		yield return null;
	}
}
