/*
 * Drives the lobby's battle-mode panel, switching between the story, special, world boss, defense
 * and card battle views and recording the chosen one in
 * NGCGameDocument.Instance.LastSelectBatleMode so that Show can reopen it later. Each mode handler
 * first checks that the cleared-map list has arrived from the web service. If it has not, the
 * handler sends a MAP_LIST request that carries the handler itself as a callback argument, then
 * returns. Before a view is shown, HideBattleMode switches every sub-view and the story background
 * off, so only one view is active at a time. A one-shot callback registered with
 * SetCloseUIAfterReady runs after the special, world boss, defense or card battle view opens.
 */
using UnityEngine;


public class UI_BattleMode : MonoBehaviour
{
	public UI_Card_Friend_Select UI_Card_Friend_Select;

	public GameObject UI_StoryModeBtns;
	public UI_StoryMode UI_StoryMode;
	public UI_SpecialMode UI_SpecialMode;
	public UI_Card_BT UI_Card_BT;
    public UIWorldBossMode UI_WorldBossMode;
    public UIDefenseMode UI_DefenseMode;
    public UI_CashBuff UI_CashBuff;
    public UI_BuyAutoStartStoryMap UI_BuyAutoStartStoryMap;

    public UI_RulerInfo m_RulerInfo;

    public UICheckInvenPanel checkInven;

	public UITexture m_texDefaultBG;
	public UITexture m_texChangeBG;
	/// <summary>
	/// One-shot callback: CloseRegisteredUI invokes it and then clears it, so it runs at most once
	/// per registration, and a second SetCloseUIAfterReady before that replaces the first.
	/// </summary>
	private DefineNGCGamePlay.FUNC_DEFAULT closeUIAfterReady;

	private void Awake()
	{

	}

    public void Show()
    {
        // Reopens the last chosen mode. PVP and BEGIN both fall back to story mode, and any other
        // value leaves the panel untouched.
        if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.STORY)
        {
            BN_StoryMode();
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.WORLD)
        {
            BN_WorldBossMode();
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.DEFENSE)
        {
            BN_DefenseMode();
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.SPECAIL)
        {
            BN_SpecialMode();
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.CARD_BATTLE)
        {
            BN_CardBattleMode();
        }
		else if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.PVP)
		{
			BN_StoryMode();
		}
        else if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.BEGIN)
        {
            BN_StoryMode();
        }
    }

	public void SetCloseUIAfterReady(DefineNGCGamePlay.FUNC_DEFAULT cbFunc_)
	{
		closeUIAfterReady = cbFunc_;
	}

	public void CloseRegisteredUI()
	{
		if (closeUIAfterReady != null)
		{
			closeUIAfterReady();
			// Cleared after the call so that a later mode switch does not run it again.
			closeUIAfterReady = null;
		}
	}
	/// <summary>
	/// Returns true only when NGCMapMgr is initialised and has received the cleared-map list.
	/// Otherwise both branches send the same MAP_LIST request, passing both callbacks on, and
	/// return false so the caller stops. For example, IsInit true with IsReceiveWebClearMapList
	/// false takes the second branch.
	/// </summary>
	private bool CheckClearMapList( DefineNGCGamePlay.FUNC_DEFAULT cbFuncBefore_, DefineNGCGamePlay.FUNC_DEFAULT cbFuncAfter_=null )
	{
		bool ret = true;

		if( NGCMapMgr.Instance.IsInit == false )
		{
			NGCWCFWebClearMapList fWeb = new NGCWCFWebClearMapList( cbFuncBefore_, cbFuncAfter_ ,false);
			NGCWCFWebMgr.Instance.Process( fWeb , DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_LIST );
            ret = false;

		}
        else if (NGCMapMgr.Instance.IsReceiveWebClearMapList == false)
        {
            NGCWCFWebClearMapList fWeb = new NGCWCFWebClearMapList(cbFuncBefore_, cbFuncAfter_, false);
            NGCWCFWebMgr.Instance.Process(fWeb, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_LIST);
            ret = false;
        }


		return ret;
	}

    public void BN_StoryMode()
    {
        // Unlike the other modes, this checks only the received flag and not IsInit, and it passes
        // itself to the request as the first callback argument.
        if (NGCMapMgr.Instance.IsReceiveWebClearMapList == false)
        {
            NGCWCFWebClearMapList fWeb = new NGCWCFWebClearMapList(BN_StoryMode, null, false);
            NGCWCFWebMgr.Instance.Process(fWeb, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_LIST);
        }
        else
        {
            // Setup runs only while the story view is closed. Pressing the button while the view
            // is open only hides the ruler info below.
            if( UI_StoryMode.objView.activeSelf == false )
            {
                NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.STORY;
                // Drops the loader's reference to the change background before the lobby texture
                // manager loads MODE_STORY1 into it, with the fade action's load-end handler as
                // the callback.
                LobbyMgr.root.Texture_Loader_StoryModeBG.Remove_UITexture_Reference(LobbyMgr.root.UI_BattleMode.m_texChangeBG);
                ComNGCApp.root.LobbyBGTextureMgr.SetLobbyStoryModeBGTexture("MODE_STORY1", this.m_texChangeBG, new DelegateBaseFunc(UIStoryModeBGFadeAction.LoadEndCBFunc));
                UIStoryModeBGFadeAction.SetDefaultFileName("MODE_STORY1");

                ComNGCSceneLobby.root.chaRootWithUIGO.OnOff(false);
                // HideBattleMode switches the story background off, so SetStoryModeBG(true) must
                // come after this call.
                HideBattleMode();

                base.gameObject.SetActive(true);
                SetStoryModeBG(true);
                // With no selected story map the view opens at SCENE_1. Otherwise the map's
                // DBMap.SubType is cast directly to a SCENE_ID.
                NGCMap map = NGCMapMgr.Instance.GetSelStoryMap();
                if (map == null)
                {
                    this.UI_StoryMode.Show(DefineNGCGamePlay.SCENE_ID.SCENE_1);
                }
                else
                {

                    this.UI_StoryMode.Show((DefineNGCGamePlay.SCENE_ID)map.DBMap.SubType);
                }
                if (base.gameObject.activeInHierarchy == false)
                {
                    base.gameObject.SetActive(true);
                }
            }

            this.m_RulerInfo.hide();
            return;
        }
    }
	public void BN_SpecialMode()
	{
		//! 클로즈된 맵 목록 체크 
		if (CheckClearMapList(BN_SpecialMode) == false)
			return;

		// The view is rebuilt only when it is not already open, but the ruler info is hidden and
		// the registered callback runs either way.
		if( this.UI_SpecialMode.objView.activeSelf == false )
		{
			HideBattleMode();
			this.UI_SpecialMode.Show();

			if( base.gameObject.activeInHierarchy == false )
			    base.gameObject.SetActive(true);


            NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.SPECAIL;


		}

        this.m_RulerInfo.hide();

		CloseRegisteredUI();
	}
	public void BN_WorldBossMode()
	{
		//! 클로즈된 맵 목록 체크 
		if (CheckClearMapList(BN_WorldBossMode) == false)
			return;

        {
            // There is no already-open check here. Every call ends the world boss and defense
            // modes through HideBattleMode and then calls BeginMode again.
            HideBattleMode();

            if (base.gameObject.activeInHierarchy == false)
                base.gameObject.SetActive(true);

            UI_WorldBossMode.BeginMode();
        }

		NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.WORLD;

        this.m_RulerInfo.hide();
		CloseRegisteredUI();
	}
    public void BN_DefenseMode()
    {
        //! 클로즈된 맵 목록 체크 
        if (CheckClearMapList(BN_DefenseMode) == false)
            return;

        {
            HideBattleMode();

            // BeginMode runs before this panel's own GameObject is activated, the reverse of the
            // world boss order. This handler also leaves m_RulerInfo as it is.
            UI_DefenseMode.BeginMode();

            if (base.gameObject.activeInHierarchy == false)
                base.gameObject.SetActive(true);
        }

        NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.DEFENSE;

        CloseRegisteredUI();
    }

    public void BN_CardBattleMode()
	{
		// Passes null as the first callback and itself as the second, the opposite of the other
		// modes.
		if (CheckClearMapList(null, BN_CardBattleMode) == false)
			return;

        if (this.UI_Card_BT.gameObject.activeSelf == false)
        {
            HideBattleMode();
            
            this.UI_Card_BT.Show();
            
            if (base.gameObject.activeInHierarchy == false)
                base.gameObject.SetActive(true);

            NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.CARD_BATTLE;
            // The tutorial location is pushed only when the card battle view is freshly opened.
            TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Challenge_CardBT, false);
        }

		CloseRegisteredUI();
	}

	/////////////////////////////////////////////////////////////////////
	// 스토리 모드 및 스페셜 모드 UI에서 메인 로비로 돌아갈 때
	public void BN_BackToLobby()
	{
        // Tears down in order: hide every sub-view, deactivate this panel, reset the lobby camera
        // and character model, then mark the lobby location.
        this.m_RulerInfo.hide();

        HideBattleMode();
		base.gameObject.SetActive(false);

        //! 카메라 회전 0도로 변경
        ComNGCSceneLobby.root.LobbyResCha.LobbyAniCtrl.MainLobby(true);

        ComNGCSceneLobby.root.chaRootWithUIGO.OnOff(true);
        ComNGCSceneLobby.root.chaRootWithUIGO.resetCharModelRotate();

        // After the lobby location is set, at most one tutorial event follows: the BACKTO_LOBBY_1
        // step is checked first, then BACKTO_LOBBY_11.
        LobbyMgr.root.SetLocationLobby();

        // Tutorial Event
        if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_BACKTO_LOBBY_1))        { TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_BACKTO_LOBBY_1, 0); }
        else if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_BACKTO_LOBBY_11))   { TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_BACKTO_LOBBY_11, 0); }
    }



	/// <summary>
	/// Opens the view that matches the selected map. Story and tutorial maps go to the story view's
	/// map-progress display, special maps go to BN_SpecialMode, and any other map type changes
	/// nothing.
	/// </summary>
	public void ShowSelectMap()
	{
		//! 맵진행 표시 모드로 

		NGCMap map = NGCMapMgr.Instance.GetSelMap();
		if( map.MapType == DefineNGCGamePlay.MAP_TYPE.STORY || map.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL )
		{
			HideBattleMode();
			SetStoryModeBG(true);

			// Unlike BN_StoryMode, this path checks neither the cleared-map list nor whether the
			// story view is already active.
			base.gameObject.SetActive(true);
			this.UI_StoryMode.ShowSelectMap();

			NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.STORY;
		}
		else if( map.MapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL )
		{
			BN_SpecialMode();

		}
	}

	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Inven()
	{
        // Same teardown as BN_BackToLobby, except that it resets the tutorial location stack to
        // Lobby instead of calling SetLocationLobby and sends no tutorial events, then opens the
        // inventory.
        this.m_RulerInfo.hide();

		HideBattleMode();
		base.gameObject.SetActive(false);

		ComNGCSceneLobby.root.LobbyResCha.LobbyAniCtrl.MainLobby(true);
		
		ComNGCSceneLobby.root.chaRootWithUIGO.OnOff(true);
        ComNGCSceneLobby.root.chaRootWithUIGO.resetCharModelRotate();
		TutorialMgr.Instance.ResetLocationStackRoot(DefineTutorial.DATA_LOCATION.Lobby);
		LobbyMgr.root.BN_Inven();
	}

	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Summon_Board()
	{
		// Forwards to LobbyMgr without closing this panel. Only BN_Skill and BN_Inven tear the
		// panel down first.
		LobbyMgr.root.BN_Summon_Board();
	}
	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Guild()
	{
		LobbyMgr.root.BN_Guild();
	}
	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Friend()
	{
		LobbyMgr.root.BN_Friend();
	}	
	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Dictionary()
	{
		LobbyMgr.root.BN_Card();
	}	
	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Mail()
	{
		LobbyMgr.root.BN_Postbox();
	}	
	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Quest()
	{
		LobbyMgr.root.BN_Quest();
	}	
	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Shop()
	{
		LobbyMgr.root.BN_Shop();
	}	
	//! 메인 로비 UI 버튼 델리게이트 함수 
	public void BN_Skill()
	{
		// Returns to the lobby first, so the skill screen opens with the battle panel closed and
		// any lobby tutorial event already sent.
		BN_BackToLobby();
		LobbyMgr.root.BN_Skill();
	}	


	/// <summary>
	/// Every mode handler and ShowSelectMap call this before showing their own view, which leaves
	/// only the newly shown view active.
	/// </summary>
	private void HideBattleMode()
	{
		this.UI_StoryMode.gameObject.SetActive(false);
		this.UI_SpecialMode.gameObject.SetActive(false);
        this.UI_Card_BT.gameObject.SetActive(false);
        UI_WorldBossMode.EndMode();
        UI_DefenseMode.EndMode();

		SetStoryModeBG(false);

	}
	/// <summary>
	/// Both background textures and the story buttons always switch together.
	/// </summary>
	private void SetStoryModeBG(bool active_)
	{
		this.m_texDefaultBG.gameObject.SetActive(active_);
		this.m_texChangeBG.gameObject.SetActive(active_);

		this.UI_StoryModeBtns.SetActive(active_);

	}

    
}
