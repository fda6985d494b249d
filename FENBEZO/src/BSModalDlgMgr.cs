/*
 * A persistent singleton that owns the modal and overlay UI panels and sends show, close and
 * progress requests to them by tag. Awake finds the child camera, keeps the object alive across
 * scene loads, publishes itself as root and then runs init. init initializes every entity in
 * m_EntityArray and gives each one a depth based on its slot. Nearly every public method and
 * property calls getEntity, which scans the array on each call and returns the first panel whose
 * tag matches, then forwards the request to that panel. StartProgress and EndProgress can also be
 * handed to NPAccountMgr as callbacks.
 */
using UnityEngine;

public class BSModalDlgMgr : MonoBehaviour {

    //Singletone Class
    public static BSModalDlgMgr root = null; 

    //Link To Modal DlgPanel Component
    public UI_TipHelp TipHelp = null;
	public UI_Credit CreDit = null;
	public GameObject ProgressStatistics = null;

    /// <summary>
    /// Chooses the button layout in BSModalDlgPanel.ShowDlg: OK shows one centred button, and
    /// OKCANCEL shows OK on the right plus Cancel.
    /// </summary>
    public enum TYPE
    {
        OK = 0,
        OKCANCEL
    }
    /// <summary>
    /// Parameterless callback that a dialog button runs when pressed.
    /// </summary>
    public delegate void DelegateFunc();

    private Camera mainCamera = null;

    public Camera MainCamera {
        get { return mainCamera; }
    }

    /// <summary>
    /// Base depth for the entities: the entity in slot i gets m_Depth + i, so slot 3 gets 53.
    /// </summary>
    public int m_Depth = 50;

    /// <summary>
    /// Slot order matters twice: it sets each entity's depth, and getEntity returns the first
    /// entity whose tag matches.
    /// </summary>
    public UI_BaseEntity[] m_EntityArray;

    // Use this for initialization
    void Awake()
    {
        // Expects a direct child named "Camera" that has a Camera component.
        mainCamera = transform.FindChild("Camera").GetComponent<Camera>();
        // Keeps the manager and its child panels across scene loads, so root stays usable after a
        // scene change.
        DontDestroyOnLoad(gameObject);
        root = this;
        // init runs after root is assigned, so entity init code can already reach
        // BSModalDlgMgr.root.
        init();
    }

    // 초기화
    private void init()
    {
        UI_BaseEntity pEntity = null;

        for (int i = 0; i < m_EntityArray.Length; i++)
        {
            pEntity = m_EntityArray[i];

            // Null slots are skipped but still use up their index, so if slot 1 is null, slot 2
            // still gets m_Depth + 2.
            if (pEntity == null)
                continue;

            pEntity.init();
            pEntity.setDepth(m_Depth + i);
        }

        // The progress hooks are registered only when the ComNGCApp flag is on and the account
        // manager instance exists. Otherwise NPAccountMgr gets no callbacks from here.
        if (ComNGCApp.root.useWELVIVIK && NPAccountMgr.Instance != null)
        {
            NPAccountMgr.Instance._startProgressFunc = new NPAccountMgr.StartProgressFunc(StartProgress);
            NPAccountMgr.Instance._endProgressFunc = new NPAccountMgr.EndProgressFunc(EndProgress);
        }
    }

    /// <summary>
    /// Toggles only the first entity whose tag matches, then stops. An unknown tag changes nothing.
    /// </summary>
    public void setActiveEntity(string tag_, bool active_)
    {
        foreach (UI_BaseEntity pEntity in m_EntityArray)
        {
            if (pEntity == null)
                continue;

            if (pEntity.isThisTag(tag_))
            {
                pEntity.setActive(active_);
                break;
            }
        }
    }


    /// <summary>
    /// Linear scan that returns null when no entity matches. The ShowDlg and CloseDlg wrappers
    /// below cast and use the result directly, so they need the tagged panel to be in the array.
    /// </summary>
    public UI_BaseEntity getEntity(string tag_)
	{
		foreach (UI_BaseEntity pEntity in m_EntityArray)
        {
			if (pEntity == null)
				continue;

			if (pEntity.isThisTag(tag_))
            {
				return pEntity;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Each panel here is fetched through its tag property. Chat is checked for null because it is
	/// reached through UI_Chat.root, not through the array.
	/// </summary>
	public void ResetForLoadSet()
	{
		autoRepeatPanel.Hide();
		questCompletePanel.Close();
		optionPanel.CloseProcess();

        if (UI_Chat.root != null)
            UI_Chat.root.hide();
    }


    // ////////////////////////////////////////////////////////////////////
    // 최상단 통지용.
    public BSModalDlgPanel modalPanel
    {
        get
        {
            return getEntity("BSModalDlgPanel") as BSModalDlgPanel;
        }
    }

	public void ShowProgress_Statistics(bool bShow)
	{
		// ProgressStatistics is already a GameObject, so .gameObject returns the same object.
		ProgressStatistics.gameObject.SetActive(bShow);
	}


    public void ShowCredit()
    {
        CreDit.Show();
    }

    // / 도움말
    public void ShowTipHelp(int nID)
    {
        TipHelp.Show(nID);
    }

    /// <summary>
    /// Each ShowDlg wrapper looks up the panel on every call and passes all arguments through
    /// unchanged. The default button text IDs are resolved later by the panel through
    /// FLLocalizeMgr.
    /// </summary>
    public void ShowDlg(string strTitle, string strContent, TYPE type = TYPE.OK
        , DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        // A direct cast, unlike the modalPanel property: an entity of another type under this tag
        // throws InvalidCastException here instead of giving null.
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.ShowDlg(strTitle, strContent, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

    public void ShowDlg(int nTitleID, int nContentID, TYPE type = TYPE.OK
            , DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.ShowDlg(nTitleID, nContentID, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

    public void ShowDlg(int nContentID, TYPE type = TYPE.OK
        , DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.ShowDlg(nContentID, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

    public void ShowDlg(string strContent, TYPE type = TYPE.OK
        , DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.ShowDlg(strContent, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }


    /// <summary>
    /// These four overloads match the ShowDlg ones, but they target the panel tagged
    /// BSModalDlgPanelSummon.
    /// </summary>
    public void ShowDlg_Summon(string strTitle, string strContent, TYPE type = TYPE.OK
        , DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelSummon");
        BSModalDlgPanelSummon modalPanel = (BSModalDlgPanelSummon)pEntity;

        modalPanel.ShowDlg(strTitle, strContent, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

	public void ShowDlg_Summon(int nTitleID, int nContentID, TYPE type = TYPE.OK
			, DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
	{
		UI_BaseEntity pEntity = getEntity("BSModalDlgPanelSummon");
		BSModalDlgPanelSummon modalPanel = (BSModalDlgPanelSummon)pEntity;

		modalPanel.ShowDlg(nTitleID, nContentID, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
	}

	public void ShowDlg_Summon(int nContentID, TYPE type = TYPE.OK
        , DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelSummon");
        BSModalDlgPanelSummon modalPanel = (BSModalDlgPanelSummon)pEntity;

        modalPanel.ShowDlg(nContentID, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

    public void ShowDlg_Summon(string strContent, TYPE type = TYPE.OK
        , DelegateFunc funcOk = null, DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelSummon");
        BSModalDlgPanelSummon modalPanel = (BSModalDlgPanelSummon)pEntity;

        modalPanel.ShowDlg(strContent, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }


    // 인벤토리 꽉참
    public void ShowDlg_InvenExp()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelInvenExp");
        BSModalDlgPanelInvenExp modalPanel = (BSModalDlgPanelInvenExp)pEntity;

        modalPanel.ShowDlg();
    }

    public void ShowDlg_SummonReceiveFailMoney(NGCItemSummon item)
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelSummonReceiveFailMoney");
        BSModalDlgPanelSummonReceiveFailMoney modalPanel = (BSModalDlgPanelSummonReceiveFailMoney)pEntity;

        modalPanel.ShowDlg(item);
    }


    /// <summary>
    /// Reaches the same panel as ShowDlg_InvenExp through the same tag lookup.
    /// </summary>
    public void CloseDlg_InvenExp()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelInvenExp");
        BSModalDlgPanelInvenExp modalPanel = (BSModalDlgPanelInvenExp)pEntity;

        modalPanel.CloseDlg();
    }

    // 소환 아이템 인벤토리 갯수 부족
    public void ShowDlg_SummonInvenExp()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelSummonInvenExp");
        BSModalDlgPanelSummonInvenExp modalPanel = (BSModalDlgPanelSummonInvenExp)pEntity;

        modalPanel.ShowDlg();
    }

    public void CloseDlg_SummonInvenExp()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanelSummonInvenExp");
        BSModalDlgPanelSummonInvenExp modalPanel = (BSModalDlgPanelSummonInvenExp)pEntity;

        modalPanel.CloseDlg();
    }


    /// <summary>
    /// The buy and developing shortcuts all go to the shared BSModalDlgPanel, so they use the same
    /// callback stack as ordinary ShowDlg calls.
    /// </summary>
    public void ShowDlg_BuyCash()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.ShowDlg_BuyCash();
    }

    public void ShowDlg_Developing()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.ShowDlg_Developing();
    }

    public void ShowDlg_BuyGold()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.ShowDlg_BuyGold();
    }

    // DlgPanel 닫기
    public void CloseDlg()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.CloseDlg();
    }


    // 옵션 팝업 전용
    public void CloseDlg_Option()
    {
        UI_BaseEntity pEntity = getEntity("BSModalDlgPanel");
        BSModalDlgPanel modalPanel = (BSModalDlgPanel)pEntity;

        modalPanel.CloseDlg();
    }

    // ////////////////////////////////////////////////////////////////////
    // 패킷 통신전 사용자 입력 블럭

    public void StartProgress(bool maskOption_ = true)
    {
        UI_BaseEntity pEntity = getEntity("BSProgressPanel");
        if (pEntity != null)
        {
            BSProgressPanel progressPanel = (pEntity as BSProgressPanel);
            if (progressPanel != null)
            {
                progressPanel.StartProgress(maskOption_);
            }
        }
    }

    public void EndProgress()
    {
        UI_BaseEntity pEntity = getEntity("BSProgressPanel");
        if (pEntity != null)
        {
            BSProgressPanel progressPanel = (pEntity as BSProgressPanel);
            if (progressPanel != null)
            {
                progressPanel.EndProgress();
            }
        }
    }

    /// <summary>
    /// The same tag that ShowOption builds from typeof(UI_Option).Name, so both reach the same
    /// panel.
    /// </summary>
    public UI_Option optionPanel
    {
        get
        {
            return getEntity("UI_Option") as UI_Option;
        }
    }

    public void ShowOption(UI_Option.OPTION_TYPE optionType_)
    {
        UI_BaseEntity pEntity = getEntity(typeof(UI_Option).Name);
        UI_Option optionPanel = (UI_Option)pEntity;
        optionPanel.show(optionType_);
    }

    /// <summary>
    /// The chat methods call UI_Chat.root directly, so the chat singleton must exist when they are
    /// called.
    /// </summary>
    public void ShowChat()
    {
        UI_Chat.root.show();
    }

    public void ShowChatWhisper(string name)
    {
        UI_Chat.root.show_whisper(name);
    }

    public void ShowChatMessage(string msg_)
    {
        UI_Chat.root.setSimpleMessage(msg_);
    }

	// / 전투시 자원 메세지 보내기.
	public void ShowWealthTooltip(UIWealthData data)
	{
		NGCUIWealthTooltip.root.Show(data);
	}


	/// <summary>
	/// These getters scan m_EntityArray on every access. Store the result in a local when you need
	/// it more than once in a method.
	/// </summary>
	public UI_Guild_PopupNoty guildPopupNoty
	{
		get
		{
            return getEntity("UI_Guild_PopupNoty") as UI_Guild_PopupNoty;
		}
	}


    public UIQuestCompletePanel questCompletePanel
    {
        get
        {
            return getEntity("UIQuestCompletePanel") as UIQuestCompletePanel;
        }
    }

    public BSModalScreenLockPanel screenLockPanel
    {
        get
        {
            return getEntity("BSModalScreenLockPanel") as BSModalScreenLockPanel;
        }
    }

    public BSModalDlgPanelAutoRepeatTimer autoRepeatPanel
    {
        get
        {
            return getEntity("BSModalDlgPanelAutoRepeatTimer") as BSModalDlgPanelAutoRepeatTimer;
        }
    }

    public UIStoryBookPanel storyBookPanel
    {
        get
        {
            return getEntity("UIStoryBookPanel") as UIStoryBookPanel;
        }
    }
}
