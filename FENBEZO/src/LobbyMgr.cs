/*
 * Drives the lobby scene through one instance published as the static root in Awake and cleared in
 * OnDestroy. Most panels start null and load on first use. A BN_ handler requests a lobby prefab
 * with a LoadComplete callback, which instantiates it, stores its component in the matching field
 * and calls the handler again, so the handler now takes the show branch. Battle-mode and PvP
 * handlers keep an optional callback in m_funcloadModeEnd, run it once after showing, then clear
 * it. Leaving the lobby first ends an active lobby chat, then clears game data.
 */
using System;
using UnityEngine;

// 로비 화면 컨트롤러
public class LobbyMgr : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and reset to null in OnDestroy, so it is null outside the lobby's lifetime.
	/// </summary>
	static public LobbyMgr root;
	
	// 아이콘 Texture 로더
	public TextureLoader Texture_Loader_StoryModeBG
	{
		// Forwards on every read to the loader held by the app-level background manager, so its
		// value does not depend on this object's own state.
		get { return ComNGCApp.root.LobbyBGTextureMgr.LobbyStoryModeBGTextureLoader; }
	}
	/// <summary>
	/// Jinn, CreditBG and Icon are initialised in InitTextureLoader; WorldBoss and BattleReady are
	/// initialised only in Init_Texture_Loader_BattleMode.
	/// </summary>
	public TextureLoader Texture_Loader_CreditBG		= new TextureLoader();
	public TextureLoader Texture_Loader_Jinn			= new TextureLoader();
	public TextureLoader Texture_Loader_WorldBoss	= new TextureLoader();
	public TextureLoader Texture_Loader_BattleReady	= new TextureLoader();

	// 전투아이템 프리팹들
	public Card_Image preCard;									// 전투아이템 프리팹

	// 길드 문장 프리팹
	public Guild_Symbol preGuildSymbol;
	
	// 아이콘
	public NGCUIIcon	preUIICon;
	public TextureLoader	Texture_Loader_Icon	= new TextureLoader();
	
	/// <summary>
	/// Clones the card prefab under parent and copies the parent's layer onto it. Scale and local
	/// position are reset after parenting because assigning transform.parent keeps the world
	/// transform, which would otherwise leave the card offset.
	/// </summary>
	public Card_Image Instantiate_Card(Transform parent)
	{
		Card_Image newObj = Instantiate(preCard) as Card_Image;
		newObj.transform.parent = parent;
		newObj.changeLayer(parent.gameObject.layer);
		newObj.transform.localScale = Vector3.one;
		newObj.transform.localPosition = Vector3.zero;

		return newObj;
	}
	/// <summary>
	/// Same placement as Instantiate_Card, but the layer is left unchanged.
	/// </summary>
	public Guild_Symbol Instantiate_GuildSymbol(Transform parent)
	{
		Guild_Symbol newObj = Instantiate(preGuildSymbol) as Guild_Symbol;
		newObj.transform.parent = parent;
		newObj.transform.localScale = Vector3.one;
		newObj.transform.localPosition = Vector3.zero;

		return newObj;
	}
	/// <summary>
	/// Same placement rules for the icon prefab, also without a layer change.
	/// </summary>
	public NGCUIIcon Instantiate_Icon(Transform parent)
	{
		NGCUIIcon newObj = Instantiate(preUIICon) as NGCUIIcon;
		newObj.transform.parent = parent;
		newObj.transform.localScale = Vector3.one;
		newObj.transform.localPosition = Vector3.zero;

		return newObj;
	}

	// UI 설정
	public UI_LobbyMain UI_Main;
	public GameObject UI_TopMenu;
	public UI_ChangeChaInfo UIChangeChaInfo;
	public UI_ChaInfo UI_ChaInfo
	{
		// Inside this getter the name resolves to the UI_ChaInfo type, so it returns that type's
		// static root rather than a field of this class.
		get { return UI_ChaInfo.root; }
	}
	public UISkillPanel skillPanel;
	public UI_Item_Summon_Result UI_Summon_Result;
	public UI_Item_Sell UI_Sell;
	public UI_Reward UI_Reward;
	public UI_Item_Info_Stuff UI_Info_Stuff_Inven;
	public UI_Item_Stuff_Upgrade_Result UI_Stuff_Upgrade_Result;
	public UI_Item_Info_Default UI_Info_Default;
	public UI_Item_Info_Medal UI_Info_Medal;
	public UI_Item_Info_Wearing UI_Info_Wearing;
	public UI_Item_Enchan UI_Enchan;
	public UI_Item_EnchanResult UI_EnchanResult;
 	public UI_Item_Info_Card	UI_Info_Card;
 	public UI_Card_LvUp UI_Card_LvUp;
 	public UI_Card_LvUp_Result UI_Card_LvUp_Result;
	public UI_Inven Inventory;
	public UI_Guild UI_Guild;
	public UI_Dictionary UI_Dictionary;
	public UI_Friend UI_Friend;
	public UI_Summon_Board UI_Summon_Board;
	public UI_BattleMode UI_BattleMode;
	public UI_Postbox UI_Postbox;
	public UI_SelPvPMode selPvPMode;
	public UIQuestPanel questPanel;
	public UICashShopPanel cashShopPanel;
	public UIAttendPanel attendPanel;
	public UIMonthlyProductPanel monthlyProductPanel;	// 이달의 상품oo
	public UIPackageProductPanel packageProductPanel;	// 전설의 상자
	public UICashShopResult productResult;				// 구매 결과
	public UIDailyQuestPanel dailyQuestPanel;
	public UIChallengePanel challengePanel;

	public Camera	m_UICamera;

	public ContentsData[] m_ContentsList;
	public GameObject m_ChatNotice;

	public Transform LoadPrefabParent;

	/// <summary>
	/// Holds one pending callback for the battle-mode and PvP handlers. Each such handler
	/// overwrites it, the LoadComplete callbacks pass it back in, and it is set to null right after
	/// it is invoked.
	/// </summary>
	private DelegateBaseFunc m_funcloadModeEnd;
	
	
	// 텍스쳐 로더 초기화
	public void InitTextureLoader()
	{
		// LobbyBG_Main은 쓰는곳에서 초기화합니다.
		Texture_Loader_Jinn.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_JINN, 15);
		Texture_Loader_Icon.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ICON, 200);
		Texture_Loader_CreditBG.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 1);

		// 처음진입시에는 생성이 되어있지 않다.
		if (UI_BattleMode != null)
		{
			// On first entry UI_BattleMode is still null, so this setup runs later from the
			// battle-mode LoadComplete callbacks, after the prefab is instantiated.
			Init_Texture_Loader_BattleMode();
		}
	}
	/// <summary>
	/// Needs UI_BattleMode to be set because it reads m_texDefaultBG. Every battle-mode
	/// LoadComplete callback calls it, which re-initialises both loaders and the story background.
	/// </summary>
	private void Init_Texture_Loader_BattleMode()
	{
		Texture_Loader_WorldBoss.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 1);
		Texture_Loader_BattleReady.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 1);
		ComNGCApp.root.LobbyBGTextureMgr.SetLobbyStoryModeBGTexture("MODE_STORY1", UI_BattleMode.m_texDefaultBG, null);
	}
	
	
	// 데이터 클리어
	private void ClearData(bool bClearInven = true)
	{
		// 팍팍 날림
		ComNGCApp.root.ClearGameData(bClearInven);

		// 로비 챗 데이터 지움
		if (null != ComNGCNetIFLobbyChatRoot.root)
		{
			// Runs after the game data is cleared. The chat root is removed on both the
			// character-select path and the login path.
			Destroy(ComNGCNetIFLobbyChatRoot.root);
		}
	}
	
	// 정리 함수들
	void OnDestroy()
	{
		// Every loader field this object owns is released here. The story-mode background loader
		// is left alone because it belongs to ComNGCApp.root.LobbyBGTextureMgr.
		Texture_Loader_Icon.Destroy();
		Texture_Loader_Jinn.Destroy();
		Texture_Loader_CreditBG.Destroy();

		// 배틀모드 UI 에서 사용하는 이미지 정리
		Texture_Loader_WorldBoss.Destroy();
		Texture_Loader_BattleReady.Destroy();

		// Later reads of LobbyMgr.root get null instead of a destroyed object.
		root = null;
	}
	// 뒷정리 작업 끝난 후 처리
	public void SetDataAfterCompleteDownload()
	{
		// 시나리오 남은 부분 다운로드 체크
		UI_Main.SetDataAfterCompleteDownload();
	}


	/// <summary>
	/// Publishes root and marks the tutorial as being at lobby entry. It then picks the first
	/// server request by inventory state: an uninitialised inventory requests INVENTORY, otherwise
	/// ENTER_LOBBY is sent with true.
	/// </summary>
	void Awake()
	{
		root = this;

		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Enter;
		TutorialMgr.Instance.ResetTextureLoader();
		
		// 인벤 정보가 업는경우
		if (!NGCCharacterMgr.Instance.ChaInven.IsInit)
		{
			NGCWCFWebMgr.Instance.Process(
				new NGCWCFWebInventory(), 
				DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.INVENTORY);
		}
		// 인벤 정보가 있는 경우
		else
		{
			NGCWCFWebMgr.Instance.Process(
				new NGCWebEnterLobby(true),
				DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ENTER_LOBBY);
		}

		// 챗 루트가 없는 경우
		if (null == ComNGCNetIFLobbyChatRoot.root)
		{
			// 챗루트 생성
			ComNGCApp.root.gameObject.AddComponent<ComNGCNetIFLobbyChatRoot>();
		}
		// The branch above adds the chat component when root is null, before root is read here. A
		// chat connection lookup starts only when immediate chat login is requested and no access
		// is already in progress.
		if(NGCGameDocument.Instance.ImmediatelyLoginChat && !ComNGCNetIFLobbyChatRoot.root.isAccessing)
		{
			ComNGCNetIFLobbyChatRoot.root.GetTcpIP();
		}

		// With tutorials enabled, each contents entry refreshes its state. m_ContentsList.Length
		// is read without a null check in this path.
		if (ComNGCApp.root.useTutorial)
		{
			for (int i = 0; i < m_ContentsList.Length; ++i)
				m_ContentsList[i].SetState();
		}
	}
	
	void Start()
	{
		// The guild popup is shown only when the document flags a pending guild notice.
		if (NGCGameDocument.Instance.IsGuildNoty)
			BSModalDlgMgr.root.guildPopupNoty.Show();

		// 닉네임 생성과/ myinfo갱신이 끝난 후에 하자
		if (TutorialMgr.Instance.CheckClearBaseTutorialNo(42))
		{
			// The funnel and registration statistics are sent only when
			// CheckClearBaseTutorialNo(42) passes.
			NGCStatisticsMgr.Instance.Send_NewUserFunnel(DefineStatistics.NewUserFunnel_Event.Fisrt_Main_Lobby);
			NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.Registration);
		}
	}

	#region 메인 버튼 제어
	// GNB 단축 메뉴 구현
	public void BN_ShowMyInfo()
	{
		UI_ChaInfo.ShowMyInfo();
	}
	public void BN_ShowChangeInfo()
	{
		UIChangeChaInfo.Show();
	}
	
	public void BN_Option()
	{
		BSModalDlgMgr.root.ShowOption(UI_Option.OPTION_TYPE.LOBBY);
	}
	
	public void BN_Friend()
	{
		// First tap: UI_Friend is null, so the prefab loads, and LoadCompleteFriend stores the
		// component and calls BN_Friend again. This time UI_Friend is set and Show runs. Later
		// taps go straight to Show.
		if(null == UI_Friend)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Friend", LoadCompleteFriend);
		}
		else
		{
			UI_Friend.Show();
		}
	}
	
	/// <summary>
	/// UI 보이기
	/// </summary>
	public void Show_Lobby_BtnUI(bool bShow)
	{
		UI_Main.gameObject.SetActive(bShow);
	}
	public void Show_Lobby_TopUI(bool bShow)
	{
		UI_TopMenu.SetActive(bShow);
	}

	public void BN_Summon_Board()
	{
		if (null == UI_Summon_Board)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Summon_Board", LoadCompleteSummonBoard);
		}
		else
		{
			UI_Summon_Board.Show(-1);
			// The summon tutorial location is pushed only on the show path. After a first load,
			// that path is reached through LoadCompleteSummonBoard re-entering this method.
			TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Summon, false);
		}
	}

	public void BN_Chat()
	{
		BSModalDlgMgr.root.ShowChat();
	}
	
	public void BN_Shop()
	{
		// The four shop handlers share cashShopPanel but each passes its own LoadComplete
		// callback, so the requested tab is still selected after the first asynchronous load.
		// Startup runs before the tab choice on every open.
		if (null == cashShopPanel)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_CashShop", LoadCompleteCashShop);
		}
		else
		{
			cashShopPanel.Startup();
			cashShopPanel.SelectDefaultTab();
		}
	}

	public void BN_Shop_Gold()
	{
		if(null == cashShopPanel)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_CashShop", LoadCompleteCashShop_Gold);
		}
		else
		{
			cashShopPanel.Startup();
			cashShopPanel.SelectGoldTab();
		}
	}

	public void BN_Shop_Jewel()
	{
		if(null == cashShopPanel)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_CashShop", LoadCompleteCashShop_Jewel);
		}
		else
		{
			cashShopPanel.Startup();
			cashShopPanel.SelectJewelTab();
		}
	}

	public void BN_Shop_Consume()
	{
		if(null == cashShopPanel)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_CashShop", LoadCompleteCashShop_Consume);
		}
		else
		{
			cashShopPanel.Startup();
			cashShopPanel.SelectConsumeTab();
		}
	}
	
	//캐릭터 회전 관련
	public void controlRotCharacterInLobby(bool isRotation_)
	{
		ComNGCSceneLobbyChaRoot.root.chaRootWithUIGO.EnableRotate = isRotation_;
		// Turning rotation off also resets the model rotation; turning it on leaves the current
		// rotation as it is.
		if (!isRotation_)
			ComNGCSceneLobbyChaRoot.root.chaRootWithUIGO.resetCharModelRotate();
	}

	public void setChatNotice(bool isActive_)
	{
		m_ChatNotice.SetActive(isActive_);
	}
	
	public void showContents(DefineTutorial.CONTENTS_LIST contentsType_, bool isShow_)
	{
		int contentsType = (int)contentsType_;
		// Types with a value of 6 or more are ignored, and lower values index m_ContentsList
		// directly, so the list order must follow the enum. For example, a value of 2 toggles
		// m_ContentsList[2].
		if (6 <= contentsType)
			return;

		if (null == m_ContentsList || 0 == m_ContentsList.Length)
			return;

		m_ContentsList[(int)contentsType_].SetActiveDataList(isShow_);
	}
	
	public void BN_Postbox()
	{
		if(null == UI_Postbox)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Postbox", LoadCompletePostBox);
		}
		else
		{
			UI_Postbox.Show();
		}
	}
	
	public void BN_Inven()
	{
		if(null == Inventory)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven", LoadCompleteInventory);
		}
		else
		{
			Inventory.Show(-1);
		}
	}
	
	public void BN_Inven_Jinn()
	{
		if(null == Inventory)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven", LoadCompleteInventory_Jinn);
		}
		else
		{
			Inventory.Show(NGCChaInventory.Filter.JINN, -1);
		}
	}
		
	public void BN_Skill()
	{
		if(null == skillPanel)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Skill", LoadCompleteSkill);
		}
		else
		{
			// The skill info is refreshed before the panel is enabled, both after the first load
			// and on later opens.
			skillPanel.NotifyInfo();
			skillPanel.EnablePanel();
		}
	}

	public void BN_Attend()
	{
		if(null == attendPanel)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Attend", LoadCompleteAttend);
		}
		else
		{
			// The attendance panel opens only when attendance data exists; otherwise the tap does
			// nothing, including right after the first load through LoadCompleteAttend.
			if (null != NGCGameDocument.Instance.AttendanceData)
			{
				attendPanel.Startup();
				attendPanel.EnablePanel();
			}
		}
	}

	public void BN_Guild()
	{
		if (null == UI_Guild)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Guild", LoadCompleteGuild);
		}
		else
		{
			root.UI_Guild.Show();
		}
	}

	public void BN_SelPvPMode(DelegateBaseFunc loadChar = null)
	{
		// Trace: BN_SelPvPMode(f) with no panel stores f and starts the load.
		// LoadCompleteSelectPvPMode passes the stored f back; the panel now exists, so it shows, f
		// runs once and the field is nulled. A later call without an argument stores null and runs
		// nothing.
		m_funcloadModeEnd = loadChar;
		if (null == selPvPMode)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_SelectPvPMode", LoadCompleteSelectPvPMode);
		}
		else
		{
			root.selPvPMode.Show();

			if (m_funcloadModeEnd != null)
			{
				m_funcloadModeEnd();
				m_funcloadModeEnd = null;
			}
		}
	}

	public void BN_BattleMode()
	{
		// Plain battle-mode taps always open the story entry point.
		BN_BattleModeStroy();
	}
	
	public void BN_BattleModeStroy()
	{
		if(null == UI_BattleMode)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_BattleMode", LoadCompleteBattleMode);
		}
		else
		{
			root.UI_BattleMode.BN_StoryMode();
		}
	}

	public void BN_BattleModeSpecial(DelegateBaseFunc loadChar = null)
	{
		m_funcloadModeEnd = loadChar;

		if(null == UI_BattleMode)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_BattleMode", LoadCompleteBattleModeSpecial);
		}
		else
		{
			// When the panel already exists, the tutorial location is popped and the challenge
			// panel's hide is registered to run after ready. The special mode is then opened
			// before the stored callback runs.
			TutorialMgr.Instance.PopLocation();
			root.UI_BattleMode.SetCloseUIAfterReady(challengePanel.hide);
			root.UI_BattleMode.BN_SpecialMode();

			if (m_funcloadModeEnd != null)
			{
				m_funcloadModeEnd();
				m_funcloadModeEnd = null;
			}
		}
	}

	public void BN_BattleModeDefense(DelegateBaseFunc loadChar = null)
	{
		m_funcloadModeEnd = loadChar;

		if (null == UI_BattleMode)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_BattleMode", LoadCompleteBattleModeDefense);
		}
		else
		{
			// Same sequence as the special-mode branch, opening defense mode instead.
			TutorialMgr.Instance.PopLocation();
			root.UI_BattleMode.SetCloseUIAfterReady(challengePanel.hide);
			root.UI_BattleMode.BN_DefenseMode();

			if (m_funcloadModeEnd != null)
			{
				m_funcloadModeEnd();
				m_funcloadModeEnd = null;
			}
		}
	}

	public void BN_BattleModeWorldBoss(DelegateBaseFunc loadChar = null)
	{
		m_funcloadModeEnd = loadChar;

		if(null == UI_BattleMode)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_BattleMode", LoadCompleteBattleModeWorldBoss);
		}
		else
		{
			// Same sequence as the special-mode branch, opening world boss mode instead.
			TutorialMgr.Instance.PopLocation();
			root.UI_BattleMode.SetCloseUIAfterReady(challengePanel.hide);
			root.UI_BattleMode.BN_WorldBossMode();

			if (m_funcloadModeEnd != null)
			{
				m_funcloadModeEnd();
				m_funcloadModeEnd = null;
			}
		}
	}
	
	public void BN_BattleModeLeague()
	{
		BN_SelPvPMode();
	}

	public void BN_BattleModeChallenge()
	{
		// Without a challenge panel reference this does nothing; unlike the other panels, it is
		// not loaded on demand here.
		if (null == challengePanel)
			return;

		challengePanel.Show();
	}
	
	public void BN_BattleMode_CardBT(DelegateBaseFunc loadChar = null)
	{
		m_funcloadModeEnd = loadChar;

		if(null == UI_BattleMode)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_BattleMode", LoadCompleteBattleMode_CardBT);
		}
		else
		{
			// Same sequence as the special-mode branch, opening card battle mode instead.
			TutorialMgr.Instance.PopLocation();
			root.UI_BattleMode.SetCloseUIAfterReady(challengePanel.hide);
			root.UI_BattleMode.BN_CardBattleMode();

			if (m_funcloadModeEnd != null)
			{
				m_funcloadModeEnd();
				m_funcloadModeEnd = null;
			}
		}
	}

	public void BN_BattleMode_ShowSelectMap(DelegateBaseFunc loadChar = null)
	{
		m_funcloadModeEnd = loadChar;

		if(null == UI_BattleMode)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_BattleMode", LoadCompleteBattleMode_ShowSelectMap);
		}
		else
		{
			// Map selection skips the tutorial pop and the close-after-ready hook that the other
			// mode branches use.
			root.UI_BattleMode.ShowSelectMap();

			if (m_funcloadModeEnd != null)
			{
				m_funcloadModeEnd();
				m_funcloadModeEnd = null;
			}
		}
	}

	public void BN_Card()
	{
		if(null == UI_Dictionary)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Dictionary", LoadCompleteCard);
		}
		else
		{
			UI_Dictionary.setDictionaryActive(true);
		}
	}

	public void BN_Quest()
	{
		if(null == questPanel)
		{
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Quest", LoadCompleteQuest);
		}
		else
		{
			// The quest panel is reset to its default tab before it is enabled, so each open
			// starts there.
			questPanel.SelectDefaultTab();
			questPanel.EnablePanel();
		}
	}

	public void BN_GoCharacterSelect()
	{
		// 로비챗 종료 후 전환하자.
		if (null != ComNGCNetIFLobbyChatRoot.root && ComNGCNetIFLobbyChatRoot.root.isAccessing)
		{
			// Send_ExitReq receives the transition as a callback, so the scene change waits for
			// the chat exit. With no active chat, the transition runs at once.
			ComNGCNetIFLobbyChatRoot.root.Send_ExitReq(GoCharacterSelect);
		}
		else
		{
			GoCharacterSelect();
		}
	}

	public void BN_Event()
	{
		NGCStatisticsMgr.Instance.ShowPlacement(DefineStatistics.Placement.EnterLobbyNoticeButton, null);
	}

	public void GoCharacterSelect()
	{
		// Passing false keeps the inventory data, unlike GoToLoginScene, which passes true; the
		// character list is requested afterwards.
		ClearData(false);
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebCharacterList(string.Empty,1,false), 
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHARACTER_LIST);
	}

	public void GoToLoginScene()
	{
		ClearData(true);
		
		// The session id is reset before the login set is loaded.
		NGCGameDocument.Instance.SID = "";
		
		// 접속 어카운트가 없으면 명시적으로 새로 받아옴
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOGIN,
			ComNGCSceneLogin.LoadResultScene, true, true);
	}

	public void BN_GoToLoginScene()
	{
		// 로비챗 종료 후 전환하자.
		if (null != ComNGCNetIFLobbyChatRoot.root && ComNGCNetIFLobbyChatRoot.root.isAccessing)
		{
			// Same chat-exit ordering as BN_GoCharacterSelect.
			ComNGCNetIFLobbyChatRoot.root.Send_ExitReq(GoToLoginScene);
		}
		else
		{
			GoToLoginScene();
		}
		
	}
	
	public void Off_Option()
	{
	}

	#endregion // 메인 버튼 제어

	#region 인벤토리 진입
	
	// 인벤 진입 이후 값 계산
	public void BN_Info_Jinn(NGCItemJinn item, UI_Item_Info_Card.OtherBtn[] btnsInfo_ = null)
	{
		// btnsInfo is stored on both paths so LoadCompleteInfoJinn can pass it back. The item is
		// stored only when the card info UI must be loaded first.
		btnsInfo = btnsInfo_;

		if (null == root.UI_Info_Card)
		{
			Scheduled_UI_Info_Item = item;
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Card", root.LoadCompleteInfoJinn);
		}
		else
		{
			root.UI_Info_Card.Show(item, false);
			root.UI_Info_Card.ShowEtcBtn(btnsInfo);
		}
	}
	
	public UIAtlas GetItemIconAtlas(NGCItem item)
	{
		return GetItemIconAtlas(item.ItemType);
	}

	public UIAtlas GetItemIconAtlas(DefineNGCGamePlay.ITEM_TYPE eType)
	{
		return null;
	}
	
	public void getItem_TextCode_SpriteName_Color(DefineNGCGamePlay.POST_ITEM_TYPE type_, int item_pk_, ref int textCode_, ref string spriteName_, ref string colorCode_)
	{
		// Each branch builds the small icon name by appending _S to ICON_TEXT_ID (an ICON_TEXT_ID
		// of 1203 gives "1203_S") and picks the colour from the row's LEVEL. When the type has no
		// case or the lookup returns null, all three ref values keep what the caller passed in.
		switch (type_)
		{
		case DefineNGCGamePlay.POST_ITEM_TYPE.WEAPON:
			NGCDBItemWeapon dbWeapon = NGCDataMgr.Instance.DBWeaponDic.Get(item_pk_);
			if (null != dbWeapon)
			{
				spriteName_ = dbWeapon.ICON_TEXT_ID + "_S";
				textCode_ = dbWeapon.NAME_TEXT_ID;

				colorCode_ = DefineNGCGamePlay.ITEM_NAME_COLOR(dbWeapon.LEVEL);
			}
			break;
		case DefineNGCGamePlay.POST_ITEM_TYPE.ARMOR:
			NGCDBItemArmor dbArmor = NGCDataMgr.Instance.DBArmorDic.Get(item_pk_);
			if (null != dbArmor)
			{
				spriteName_ = dbArmor.ICON_TEXT_ID + "_S";
				textCode_ = dbArmor.NAME_TEXT_ID;

				colorCode_ = DefineNGCGamePlay.ITEM_NAME_COLOR(dbArmor.LEVEL);
			}
			break;
		case DefineNGCGamePlay.POST_ITEM_TYPE.JINN:
			NGCDBItemJinn dbJinn = NGCDataMgr.Instance.DBJinnDic.Get(item_pk_);
			if (null != dbJinn)
			{
				spriteName_ = dbJinn.ICON_TEXT_ID + "_S";
				textCode_ = dbJinn.NAME_TEXT_ID;

				colorCode_ = DefineNGCGamePlay.ITEM_NAME_COLOR(dbJinn.LEVEL);
			}
			break;
		case DefineNGCGamePlay.POST_ITEM_TYPE.ENCHANSTONE:
		// These five post types all read from the etc item table.
		case DefineNGCGamePlay.POST_ITEM_TYPE.RANDOMBOX:
		case DefineNGCGamePlay.POST_ITEM_TYPE.ECT:
		case DefineNGCGamePlay.POST_ITEM_TYPE.FAMEMEDAL:
		case DefineNGCGamePlay.POST_ITEM_TYPE.GACHATICKET:
			NGCDBItemEtc dbEtc = NGCDataMgr.Instance.DBEtcDic.Get(item_pk_);
			if (null != dbEtc)
			{
				spriteName_ = dbEtc.ICON_TEXT_ID + "_S";
				textCode_ = dbEtc.NAME_TEXT_ID;

				colorCode_ = DefineNGCGamePlay.ITEM_NAME_COLOR(dbEtc.LEVEL);
			}
			break;
		case DefineNGCGamePlay.POST_ITEM_TYPE.SUMMON:
			NGCDBItemSummon dbSummon = NGCDataMgr.Instance.DBSummonDic.Get(item_pk_);
			if (null != dbSummon)
			{
				spriteName_ = dbSummon.ICON_TEXT_ID + "_S";
				textCode_ = dbSummon.NAME_TEXT_ID;

				colorCode_ = DefineNGCGamePlay.ITEM_NAME_COLOR(dbSummon.LEVEL);
			}
			break;
		}
		
		
	}
	

	#endregion // 인벤토리

	/// <summary>
	/// 레벨업이 일어난 잔의 레벨업에 사용할 Sprite로 사용하기 위해 생성, 보여주고,LevelText를 숨김
	/// </summary>
	/// <param name="uiExpSprite"></param>
	/// <param name="progress"></param>
	/// <param name="expText"></param>
	/// <param name="jinn"></param>
	/// <returns></returns>
	public static UISprite ShowAndCreateExpSpriteInJinn(UISprite uiExpSprite, UISprite progress, UILabel expText, NGCItemJinn jinn)
	{
		// Worked example: Level 30 with Max_up_level 30 takes the max branch. On the first call
		// the "ico_max" sprite is created one depth above progress, with its atlas, parent and
		// local position; progress fills to 1, the sprite shows and the exp text hides. Level 12
		// of 30 hides any existing max sprite, sets fill to ExpPercent and shows the text.
		if(jinn.Level >= jinn.Max_up_level)
		{
			//maxExp sprite생성 및 초기화 설정.
			if(null == uiExpSprite)
			{
				GameObject maxExp = new GameObject ("maxExpSp");
				uiExpSprite = maxExp.AddComponent<UISprite> ();

				uiExpSprite.depth = progress.depth + 1;
				uiExpSprite.atlas = progress.atlas;
				uiExpSprite.spriteName = "ico_max";
				uiExpSprite.MakePixelPerfect();
				
				maxExp.transform.parent = progress.transform.parent;
				maxExp.transform.localPosition = progress.gameObject.transform.localPosition;
				maxExp.transform.localScale = Vector3.one;
			}
			
			//progress active 설정
			progress.fillAmount = 1f;

			uiExpSprite.gameObject.SetActive(true);
			expText.gameObject.SetActive(false);
		}
		else
		{
			//progress
			if(null != uiExpSprite)
				uiExpSprite.gameObject.SetActive(false);	//expsprite

			progress.fillAmount = jinn.ExpPercent;
			expText.gameObject.SetActive(true);
		}

		// Returns the sprite, which is null if it was never created. A caller that keeps it and
		// passes it back gets the max sprite created only once per progress bar.
		return uiExpSprite;
	}

	private NGCItem Scheduled_UI_Info_Item;
	private UI_Item_Info_Card.OtherBtn[] btnsInfo;

	#region 인벤토리 로딩 처리
	// 카드 도감 로딩
	public void LoadCompleteCard(string err, SolriRel.FLAssetBundleInfo asset)
	{
		// Every LoadComplete callback follows this shape. A non-empty err reports
		// LOAD_RESOURCE_SET_LOBBY to the error manager and nothing is stored. Otherwise the asset
		// is instantiated, its component is stored, and the originating handler is called again.
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_Dictionary = uiObj.GetComponent<UI_Dictionary>();
			BN_Card();
		}
	}

	public void LoadCompleteFriend(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_Friend = uiObj.GetComponent<UI_Friend>();
			BN_Friend();
		}
	}

	/// <summary>
	/// Same body as LoadCompleteFriend: it stores UI_Friend and re-enters BN_Friend.
	/// </summary>
	public void LoadCompleteFriendPvP(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_Friend = uiObj.GetComponent<UI_Friend>();
			BN_Friend();
		}
	}

	public void LoadCompleteSummonBoard(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_Summon_Board = uiObj.GetComponent<UI_Summon_Board>();
			BN_Summon_Board();
		}
	}

	public void LoadCompleteBattleMode(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_BattleMode = uiObj.GetComponent<UI_BattleMode>();
			// The battle UI texture loaders are set up right after the component is stored,
			// because Init_Texture_Loader_BattleMode reads UI_BattleMode. The camera list is
			// enabled after the mode has opened.
			Init_Texture_Loader_BattleMode();

			BN_BattleMode();
			ComNGCApp.root.CameraList.Enable(true);
		}
	}

	public void LoadCompleteBattleModeSpecial(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_BattleMode = uiObj.GetComponent<UI_BattleMode>();
			Init_Texture_Loader_BattleMode();

			// Passes the stored callback back in. BN_BattleModeSpecial reassigns the same value
			// and, now that UI_BattleMode exists, runs it once.
			BN_BattleModeSpecial(m_funcloadModeEnd);
			ComNGCApp.root.CameraList.Enable(true);
		}
	}

	public void LoadCompleteBattleModeDefense(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_BattleMode = uiObj.GetComponent<UI_BattleMode>();
			Init_Texture_Loader_BattleMode();

			BN_BattleModeDefense(m_funcloadModeEnd);
			ComNGCApp.root.CameraList.Enable(true);
		}
	}

	public void LoadCompleteBattleModeWorldBoss(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_BattleMode = uiObj.GetComponent<UI_BattleMode>();
			Init_Texture_Loader_BattleMode();

			BN_BattleModeWorldBoss(m_funcloadModeEnd);
			ComNGCApp.root.CameraList.Enable(true);
		}
	}

	public void LoadCompleteBattleMode_CardBT(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_BattleMode = uiObj.GetComponent<UI_BattleMode>();
			Init_Texture_Loader_BattleMode();

			BN_BattleMode_CardBT(m_funcloadModeEnd);
			ComNGCApp.root.CameraList.Enable(true);
		}
	}

	public void LoadCompleteBattleMode_ShowSelectMap(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_BattleMode = uiObj.GetComponent<UI_BattleMode>();
			Init_Texture_Loader_BattleMode();

			BN_BattleMode_ShowSelectMap(m_funcloadModeEnd);
			ComNGCApp.root.CameraList.Enable(true);
		}
	}

	public void LoadCompleteGuild(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_Guild = uiObj.GetComponent<UI_Guild>();
			BN_Guild();
		}
	}

	public void LoadCompleteSelectPvPMode(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			selPvPMode = uiObj.GetComponent<UI_SelPvPMode>();

			BN_SelPvPMode(m_funcloadModeEnd);
			ComNGCApp.root.CameraList.Enable(true);
		}
	}

	public void LoadCompletePostBox(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			UI_Postbox = uiObj.GetComponent<UI_Postbox>();
			BN_Postbox();
		}
	}

	// 인벤토리 로딩
	public void LoadCompleteInventory(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			Inventory = uiObj.GetComponent<UI_Inven>();
			BN_Inven();
		}
	}

	// 인벤토리 로딩
	public void LoadCompleteInventory_Jinn(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			Inventory = uiObj.GetComponent<UI_Inven>();
			BN_Inven_Jinn();
		}
	}
	#endregion
	public void LoadCompleteQuest(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			questPanel = uiObj.GetComponent<UIQuestPanel>();
			BN_Quest();
		}
	}
	public void LoadCompleteSkill(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			skillPanel = uiObj.GetComponent<UISkillPanel>();
			BN_Skill();
		}
	}
	public void LoadCompleteCashShop(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			cashShopPanel = uiObj.GetComponent<UICashShopPanel>();
			BN_Shop();
		}
	}

	public void LoadCompleteCashShop_Gold(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			cashShopPanel = uiObj.GetComponent<UICashShopPanel>();
			BN_Shop_Gold();
		}
	}

	public void LoadCompleteCashShop_Jewel(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			cashShopPanel = uiObj.GetComponent<UICashShopPanel>();
			BN_Shop_Jewel();
		}
	}

	public void LoadCompleteCashShop_Consume(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			cashShopPanel = uiObj.GetComponent<UICashShopPanel>();
			BN_Shop_Consume();
		}
	}
	// 인벤토리 로딩
	public void LoadCompleteInfoJinn(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			
 			// Instantiated objects carry a "(Clone)" suffix on their name, so the clone's name
 			// selects which set of info panels to wire. string.Format with no arguments returns
 			// the text unchanged, and a name matching none of the three wires nothing.
 			if (uiObj.name == string.Format("UI_Inven_Wearing(Clone)"))
 			{
 				SetUIWearing(uiObj);
 			}
 			else if (uiObj.name == string.Format("UI_Inven_Card(Clone)"))
 			{
 				SetUICard(uiObj);
 			}
 			else if (uiObj.name == string.Format("UI_Inven_Etc(Clone)"))
 			{
 				SetUIEtc(uiObj);
 			}

			// Re-enters BN_Info_Jinn with the item and buttons saved before the load; the cast
			// expects the scheduled item to be an NGCItemJinn.
			BN_Info_Jinn((NGCItemJinn)Scheduled_UI_Info_Item, btnsInfo);
		}
	}

	// 인벤토리 로딩
	public void LoadCompleteInven(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			
 			if (uiObj.name == string.Format("UI_Inven_Wearing(Clone)"))
 			{
 				SetUIWearing(uiObj);
 			}
 			else if (uiObj.name == string.Format("UI_Inven_Card(Clone)"))
 			{
 				SetUICard(uiObj);
 			}
 			else if (uiObj.name == string.Format("UI_Inven_Etc(Clone)"))
 			{
 				SetUIEtc(uiObj);
 			}

 			// After the panels are wired, Inventory.BN_Info is called, so Inventory must already
 			// be loaded when this callback runs.
 			Inventory.BN_Info();
		}
	}

	// 인벤토리 로딩
	public void LoadCompleteInven_Show_Info_Jinn(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			SetUICard(uiObj);

			// Unlike LoadCompleteInven, these callbacks skip the name check and wire one fixed
			// panel set before calling back into the inventory's setup UI.
			root.Inventory.UI_SetUp.BN_Info_Jinn();
		}
	}

	// 인벤토리 로딩
	public void LoadCompleteInven_Show_Info_Armor(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			SetUIWearing(uiObj);
			
			root.Inventory.UI_SetUp.Show_Info_Armor();
		}
	}
	// 인벤토리 로딩
	public void LoadCompleteInven_Show_Info_Weapon(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			SetUIWearing(uiObj);

			root.Inventory.UI_SetUp.Show_Info_Weapon();
		}
	}

	public void LoadCompleteAttend(string err, SolriRel.FLAssetBundleInfo asset)
	{
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
		}
		else
		{
			GameObject uiObj = Instantiate(asset.GetRef()) as GameObject;
			attendPanel = uiObj.GetComponent<UIAttendPanel>();
			
			BN_Attend();
		}
	}
	
	private void SetUIWearing(GameObject go)
	{
		// GetComponentsInChildren with true also searches inactive children, so panels hidden in
		// the prefab are still found; the first match of each type is taken.
		UI_Info_Wearing = go.GetComponentsInChildren<UI_Item_Info_Wearing>(true)[0];
		UI_Enchan = go.GetComponentsInChildren<UI_Item_Enchan>(true)[0];
		UI_EnchanResult = go.GetComponentsInChildren<UI_Item_EnchanResult>(true)[0];
	}
	
 	private void SetUIEtc(GameObject go)
 	{
  		UI_Info_Stuff_Inven = go.GetComponentsInChildren<UI_Item_Info_Stuff>(true)[0];
  		UI_Stuff_Upgrade_Result = go.GetComponentsInChildren<UI_Item_Stuff_Upgrade_Result>(true)[0];
		UI_Info_Default = go.GetComponentsInChildren<UI_Item_Info_Default>(true)[0];
		UI_Info_Medal = go.GetComponentsInChildren<UI_Item_Info_Medal>(true)[0];
 	}
	
	private void SetUICard(GameObject go)
	{
		UI_Info_Card = go.GetComponentsInChildren<UI_Item_Info_Card>(true)[0];
		UI_Card_LvUp = go.GetComponentsInChildren<UI_Card_LvUp>(true)[0];
		UI_Card_LvUp_Result = go.GetComponentsInChildren<UI_Card_LvUp_Result>(true)[0];
	}

	private void BN_GooglePlayGames()
	{
		// Runs only when useWELVIVIK is set. A guest account gets an OK/Cancel dialog that is
		// given InterlockLogin as its callback. Any other account runs AchivementProcess, which is
		// handed BringAchievementList so the achievement list is requested from the server.
		if (ComNGCApp.root.useWELVIVIK)
		{
			if (NPAccountMgr.Instance.IsGuest())
			{
				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GooglePlayGame_GuestLogin, BSModalDlgMgr.TYPE.OKCANCEL, InterlockLogin, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
			}
			else
			{
				NPAccountMgr.Instance.AchivementProcess(BringAchievementList);
			}
		}
	}

	private void BringAchievementList()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebAchievementList(), 
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ACHIEVEMENT_LIST);
	}

	private void InterlockLogin()
	{
		// useWELVIVIK is checked again here because this method runs separately as a dialog
		// callback.
		if (ComNGCApp.root.useWELVIVIK)
			NPAccountMgr.Instance.InterlockLogin();
	}

	public void SetLocationLobby()
	{
		// Pushes the plain Lobby location with true, whereas the summon board push passes false.
		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby, true);
	}
	
	// Test 가방 아이템
	public UIInput input;

	public void BN_MakeItem()
	{
		int id;
		// Non-numeric input is ignored. Only ARMOR, WEAPON, JINN and SUMMON_SCROLL ids go to the
		// MAKE_ITEM request; any other type sends nothing.
		if (!int.TryParse(input.value, out id))
			return;
		DefineNGCGamePlay.ITEM_TYPE itemType = NGCItem.GetItemTypeByID(id);
		if(itemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR || itemType==DefineNGCGamePlay.ITEM_TYPE.WEAPON
		                                                 || itemType == DefineNGCGamePlay.ITEM_TYPE.JINN
		                                                 || itemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebMakeItem(id), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAKE_ITEM);
		}
		else
		{

		}
	}
}
