/*
 * Controls the skill screen. It manages a list of tabs and equip slots, a shared detail panel, and
 * popups for buying points, resetting points and enchanting. Start initializes every tab and slot,
 * hides the detail view, selects the first tab, shows the remaining skill points and pushes each
 * skill's enchant level into its tab. Each popup's OK handler sends one web request and sets a
 * send flag, which blocks repeats until the matching Release method or cancel handler clears it.
 * Slot selection steers the tabs: picking an active slot while the buff tab is open switches to
 * the active tab, and the reverse also applies. OnExit sends the quick slot setup only when
 * isRegister is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkillPanel : MonoBehaviour 
{
//-------------------------------------------------------------------------------------------------
//static value
    private const int DEFAULT_SELECT_TAB_INDEX = 0;
	
	/// <summary>
	/// Set in Awake, so it always refers to the most recently awakened panel.
	/// </summary>
	public static UISkillPanel root = null;
//-------------------------------------------------------------------------------------------------
//UI
	public UISkillInfo m_SkillInfo;	
	public GameObject  m_PopupBuySkillPoint;
	public GameObject  m_PopupSkillPointReset;
	public GameObject  m_PopupEnchantSkillPoint;
	public GameObject  m_PassiveMessage;
	public UISprite    m_PassiveMaskImg;
	
	public UILabel     m_BuyCost;
	public UILabel     m_ResetCost;
	public UILabel     m_EnchantCost;
	public UILabel     m_SkillPoint;
	public UILabel     m_PopupEnchantMsg;
	
	/// <summary>
	/// Set from outside through isRegister. OnExit reads it to decide whether to send the quick
	/// slot setup, then clears it.
	/// </summary>
	private bool m_isRegister = false;
	
	public  bool isRegister { get { return m_isRegister; } set { m_isRegister = value; }}
	
	/// <summary>
	/// Costs are stored truncated to int. buyCost is what OnOK_Buy sends with the purchase request.
	/// </summary>
	private int buyCost    = 0;
	private int resetCost  = 0;
	private int enchantCost= 0;
	
	/// <summary>
	/// Each flag is set when a request is sent, and blocks a second send of the same kind until it
	/// is released.
	/// </summary>
	private bool isSendBuy = false;
	private bool isSendReset = false;
	private bool isSendEnchant = false;
	
	public Animation aniBuyPopup;
//-------------------------------------------------------------------------------------------------
//manage UIParts	
	public List<UISkillTab> m_TabList = new List<UISkillTab>();
	public List<UISkillSlot> m_SlotList = new List<UISkillSlot>();	
	
	/// <summary>
	/// -1 means nothing is selected. The Get*Cur methods return null for any index outside the
	/// list.
	/// </summary>
	private int m_CurSelTabIndex  = -1;
	private int m_CurSelSlotIndex = -1;
//-------------------------------------------------------------------------------------------------	
	void Awake()
	{
		root = this;
	}
	
	void Start()
	{
		Startup();
	}
	
	/// <summary>
	/// Slots are initialized, with their selection bars off, before any tab or slot is selected.
	/// Enchant levels are applied after the default tab is selected.
	/// </summary>
	void Startup()
	{
		foreach ( UISkillTab tTab in m_TabList )
		{
			tTab.Initialize();
		}
		
		foreach ( UISkillSlot tSlot in m_SlotList )
		{
			tSlot.Initialize();
		}
		
		ShowMessage();		
		SelectDefaultTab();
		NotifyInfo();
		UpdateEnchantSkill();		
	}
	
	public void SelectDefaultTab()
	{
		// SelectTab returns null when that tab is already selected or the index is out of range,
		// so ForceButtonClick fires only on an actual change.
		UISkillTab tab = SelectTab ( DEFAULT_SELECT_TAB_INDEX );
		
		if ( tab != null )
		{
			tab.ForceButtonClick();
		}
	}
	
	public void SelectActiveTab()
	{
		// The tab list positions are fixed by these methods: 0 for active, 1 for buff, 2 for
		// passive.
		UISkillTab tab = SelectTab ( 0 );
		
		if ( tab != null )
		{
			tab.ForceButtonClick();
		}
	}
	
	public void SelectBuffTab()
	{
		UISkillTab tab = SelectTab ( 1 );
		
		if ( tab != null )
		{
			tab.ForceButtonClick();
		}
	}
	
	public void SelectPassiveTab()
	{
		UISkillTab tab = SelectTab ( 2 );
		
		if ( tab != null )
		{
			tab.ForceButtonClick();
		}
	}
	
	public void NotifyInfo()
	{
		SetupSkillPoint ( NGCCharacterMgr.Instance.SelCharacter.RemainSkillPoint );
	}
	
	public void EnablePanel()
	{
		// Opening the panel stops lobby character rotation and pushes a tutorial location.
		// DiasblePanel undoes both, so each open needs a matching close to keep the tutorial
		// location stack balanced.
		LobbyMgr.root.controlRotCharacterInLobby ( false );
		
		gameObject.SetActive(true);		
		
		TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Inven_Skill, false );
	}
	
	public void DiasblePanel()
	{
		LobbyMgr.root.controlRotCharacterInLobby ( true );
		
		gameObject.SetActive(false);		
		
		TutorialMgr.Instance.PopLocation();	
	}
	
	public void EnablePassiveMessage()
	{
		m_PassiveMessage.SetActive(true);			
	}
	
	public void DiasblePassiveMessage()
	{
		m_PassiveMessage.SetActive(false);
	}
	
	public void EnablePassiveMaskImg()
	{
		m_PassiveMaskImg.enabled = true;
	}
	
	public void DiasblePassiveMaskImg()
	{
		m_PassiveMaskImg.enabled = false;
	}
	
	public void EnablePopupBuySkillPoint()
	{
		m_PopupBuySkillPoint.SetActive(true);
	}
	
	public void DiasblePopupBuySkillPoint()
	{		
		// Unlike the other popups, this one is not deactivated directly. A BN_Close message goes
		// to its GameObject, and without DontRequireReceiver, Unity reports an error if nothing
		// there handles it.
		m_PopupBuySkillPoint.SendMessage("BN_Close");
	}
	
	public void EnablePopupSkillPointReset()
	{
		m_PopupSkillPointReset.SetActive(true);
	}
	
	public void DiasblePopupSkillPointReset()
	{
		m_PopupSkillPointReset.SetActive(false);
	}
	
	public void EnablePopupEnchantSkillPoint()
	{
		m_PopupEnchantSkillPoint.SetActive(true);
	}
	
	public void DiasblePopupEnchantSkillPoint()
	{
		m_PopupEnchantSkillPoint.SetActive(false);
	}
	
	public void ReleaseSendBuyFlag()
	{
		isSendBuy = false;
	}
	
	public void ReleaseSendResetFlag()
	{
		isSendReset = false;
	}
	
	public void ReleaseSendEnchantFlag()
	{
		isSendEnchant = false;
	}
//-------------------------------------------------------------------------------------------------	
	public void OnExit()
	{
		if ( isRegister == true )
		{
			// This assumes at least two selected active skill links and a selected buff link.
			// Their SkillLinkIDs form the quick slot request.
			BSSkillLink[] activeSkillLinkArr = NGCCharacterMgr.Instance.ChaSkillTree.SelectActiveSkillLink;							
			BSSkillLink buffSkillLink        = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();																				
			NGCWCFWebMgr.Instance.Process ( new NGCWCFWebQuickSlotSet ( activeSkillLinkArr[0].DBSkillLink.SkillLinkID, activeSkillLinkArr[1].DBSkillLink.SkillLinkID, buffSkillLink.DBSkillLink.SkillLinkID ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.QUICK_SLOT_SET );
		}
		
		// The inventory's skill slot display is refreshed whether or not anything was sent.
		LobbyMgr.root.Inventory.UI_SetUp.UpdateSkillSlot();

		isRegister = false;
		
		DiasblePanel();
	}
	
	public void OnBuySkillPoint()
	{		
		// buy is the number of the next purchase. For example, with a maximum of 5, a fourth
		// purchase is allowed, but after four purchases the next one (5) raises the
		// BUY_SKILL_POINT_OVER error. If the price table has no row for buy, nothing happens.
		int buy = NGCCharacterMgr.Instance.BuySkillPoint +1; 
		
		if ( buy < NGCDataMgr.Instance.DataVar.skillInfo.maxBuySkillPoint )
		{
			DBSkillPointBuy buySkillPoint = NGCDataMgr.Instance.DBNSkillPointBuyDic.Get ( buy );
			
			if ( buySkillPoint != null )
			{
				SetupBuyCost ( buySkillPoint.Cost );			
				EnablePopupBuySkillPoint();
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.BUY_SKILL_POINT_OVER, null, null );
		}
	}
	
	public void OnSkillPointReset()
	{
		SetupResetCost ( NGCDataMgr.Instance.DataVar.skillInfo.initSkillPointCost );		
		EnablePopupSkillPointReset();
	}
	
	public void OnOK_Buy()
	{
		// The request is also held back while the buy popup's animation is playing.
		if ( isSendBuy == false && aniBuyPopup.isPlaying == false )
		{
			NGCWCFWebMgr.Instance.Process ( new NGCWCFWebBuySkillPoint(buyCost), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.BUY_SKILL_POINT);
			
			isSendBuy = true;
		}
	}
	
	public void OnCancel_Buy()
	{
		DiasblePopupBuySkillPoint();
		
		ReleaseSendBuyFlag();
	}
	
	public void OnOK_Reset()
	{
		if ( isSendReset == false )
		{
		
			NGCWCFWebMgr.Instance.Process ( new NGCWCFWebSkillPointReset(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SKILL_POINT_RESET);
		
			isSendReset = true;
		}
	}
	
	public void OnCancel_Reset()
	{
		DiasblePopupSkillPointReset();
		
		ReleaseSendResetFlag();
	}
	
	/// <summary>
	/// Stays -1 until OnEnchantSkill finds an enchantable skill, and OnOk_Enchant refuses to send
	/// while it is -1.
	/// </summary>
	private int enchantSkillLinkID = -1;
	
	public void OnOk_Enchant()
	{
		if ( enchantSkillLinkID != -1 && isSendEnchant == false )
		{
			NGCWCFWebMgr.Instance.Process ( new NGCWCFWebEnchantSkill( enchantSkillLinkID ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ENCHANT_SKILL );
			
			isSendEnchant = true;
		}
	}
	
	public void OnCancel_Enchant()
	{
		DiasblePopupEnchantSkillPoint();
		
		ReleaseSendEnchantFlag();
	}
	
	public void SetupEnchantSkill( int skillType, int order, int level )
	{
		// The skill type value is reused as the tab type. GetTab returns null only for NONE, and
		// every other value indexes the list directly.
		UISkillTab tab = GetTab( (UISkillTab.TAB_TYPE)skillType );
		
    	if ( tab != null )
    	{
			UISkillElement element = tab.GetSkill(order);
		
			if ( element != null )
			{
				element.SetupLevel(level);
			}
		
			// The tab is refreshed even when no element matches the order.
			tab.ReflashTab();
		}
	}
	
	public void PlayEnchantEffect( int skillType, int order )
	{
		UISkillTab tab = GetTab( (UISkillTab.TAB_TYPE)skillType );
		
    	if ( tab != null )
    	{
			UISkillElement element = tab.GetSkill(order);
		
			if ( element != null )
			{
				element.PlayEffectAni();
			}
		
			tab.ReflashTab();
		}
	}
	
	public void UpdateEnchantSkill()
	{
		// Fixed counts: six active skills, six buff skills and one passive skill. Each lookup is
		// assumed to return a link, since its EnchantLevel is read without a null check.
		for ( int i = 0; i < 6 ; i++ )
		{
			BSSkillLink activeSkillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)i);
			
			SetupEnchantSkill( (int)UISkillElement.SKILL_TYPE.ACTIVE, i, activeSkillLink.EnchantLevel );
		}
	
		for ( int i = 0; i < 6; i++ )
		{
			BSSkillLink buffSkillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)i);
			
			SetupEnchantSkill( (int)UISkillElement.SKILL_TYPE.BUFF, i, buffSkillLink.EnchantLevel );
		}
		
		for ( int i = 0; i < 1; i++ )
		{
			BSSkillLink passiveSkillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_PASSIVE_TYPE)i);
			
			SetupEnchantSkill( (int)UISkillElement.SKILL_TYPE.PASSIVE, i, passiveSkillLink.EnchantLevel );
		}
	}
	
	public void ResetEnchantSkill()
	{		
		foreach ( UISkillTab tTab in m_TabList )
		{
			tTab.ResetSkill();
		}
	}
//-------------------------------------------------------------------------------------------------
//ungui 
	public void SetupSkillPoint( int p_SkillPoint )
	{		
		m_SkillPoint.text = p_SkillPoint.ToString();
	}
	
	public void SetupBuyCost( long p_buyCost )
	{
		buyCost = (int)p_buyCost;
		DefineNGCGamePlay.ShowWealth ( m_BuyCost, p_buyCost );
	}
	
	public void SetupResetCost( long p_resetCost )
	{
		resetCost = (int)p_resetCost;
		DefineNGCGamePlay.ShowWealth ( m_ResetCost, p_resetCost );
	}
	
	public void SetupEnchantCost( long p_enchantCost )
	{
		enchantCost = (int)p_enchantCost;
		
		UI_DigitSetting digit = m_EnchantCost.GetComponent<UI_DigitSetting>();		
		// The price text is updated only when the label carries a UI_DigitSetting, which supplies
		// the digit limit and comma setting.
		if(null != digit)
		    m_EnchantCost.text = SolriRel.FLLocalizeMgr.Instance.Find ( (int)DefineBuiltInTextID.Skill_Enchant_Price_Count, DefineNGCGamePlay.ShowWealth ( p_enchantCost, digit.maxDigit, digit.isComma ));
	}
//-------------------------------------------------------------------------------------------------
//tab manage interface
	public UISkillTab GetTab( UISkillTab.TAB_TYPE tabType )
	{
		if ( tabType == UISkillTab.TAB_TYPE.NONE )
		{
			return null;
		}
		    			
		// Tab types map to list positions shifted by one. For example, tab type 2 selects
		// m_TabList[1], and an index outside the list makes the List indexer throw.
		return m_TabList[(int)tabType -1];
		
	}
	
	public UISkillTab GetCurTab()
	{
		if ( m_CurSelTabIndex >= 0 && m_CurSelTabIndex < m_TabList.Count )
		{
			return m_TabList[m_CurSelTabIndex];
		}
		
		return null;
	}
	
	public void OnTabClick( int p_TabIndex )
	{
		SelectTab ( p_TabIndex );
	}
	
	private UISkillTab SelectTab ( int p_SelectIndex )
	{	
		if ( m_CurSelTabIndex != p_SelectIndex && m_TabList.Count > p_SelectIndex )
		{
			if ( m_CurSelTabIndex >= 0 )
			{
				m_TabList[m_CurSelTabIndex].UnselectTab();
			}
			
			m_CurSelTabIndex = p_SelectIndex;
			
			m_TabList[m_CurSelTabIndex].SelectTab();			
			
			return m_TabList[m_CurSelTabIndex];
		}		
		
		return null;
	}
//-------------------------------------------------------------------------------------------------
//slot manage interface
	public UISkillSlot GetSlot( UISkillSlot.SLOT_TYPE slotType )
	{
		if ( slotType == UISkillSlot.SLOT_TYPE.NONE )
		{
			return null;
		}
		    			
		// Slot types are list positions directly: ACTIVE1 is 0, ACTIVE2 is 1 and BUFF is 2.
		return m_SlotList[(int)slotType];
	}
	
	public UISkillSlot GetCurSlot()
	{
		if ( m_CurSelSlotIndex >= 0 && m_CurSelSlotIndex < m_SlotList.Count )
		{
			return m_SlotList[m_CurSelSlotIndex];
		}
		
		return null;
	}
	
	public void OnSlotClick( int p_SlotIndex )
	{
		SelectSlot ( p_SlotIndex );
	}
	
	private void SelectSlot ( int p_SelectIndex )
	{	
		if ( m_CurSelSlotIndex != p_SelectIndex && m_SlotList.Count > p_SelectIndex )
		{			
			UISkillTab tCurTab  = GetCurTab();
			UISkillSlot tSelSlot = GetSlot ( (UISkillSlot.SLOT_TYPE)p_SelectIndex );
			
			if ( tCurTab != null && tSelSlot != null )
			{					
				if ( m_CurSelSlotIndex >= 0 )
				{
					m_SlotList[m_CurSelSlotIndex].InactiveSlot();
				}
				
				m_CurSelSlotIndex = p_SelectIndex;				
				
				m_SlotList[m_CurSelSlotIndex].ActiveSlot();				
				
				// An active slot cannot pair with the buff tab, and the buff slot cannot pair with
				// the active tab, so the panel switches tabs to match the chosen slot.
				if ( tSelSlot.m_SlotType == UISkillSlot.SLOT_TYPE.ACTIVE1 || tSelSlot.m_SlotType == UISkillSlot.SLOT_TYPE.ACTIVE2 )
				{
					if ( tCurTab.m_TabType == UISkillTab.TAB_TYPE.BUFF )
					{
						SelectActiveTab();
					}
				}
				else if ( tSelSlot.m_SlotType == UISkillSlot.SLOT_TYPE.BUFF )
				{
					if ( tCurTab.m_TabType == UISkillTab.TAB_TYPE.ACTIVE )
					{
						SelectBuffTab();
					}	
				}	
			}
		}
		
		// -1 passes the first check, but GetSlot returns null for NONE, so only this block acts:
		// every slot loses its highlight and the selection is cleared.
		if ( p_SelectIndex == -1 )
		{
			foreach ( UISkillSlot tSlot in m_SlotList )
			{
				tSlot.InactiveSlot();			
			}
			
			m_CurSelSlotIndex = p_SelectIndex;
		}
	}
//-------------------------------------------------------------------------------------------------
//button action	
	public void OnEnchantSkill()
	{
		UISkillTab tabInfo = GetCurTab();
		
		if ( tabInfo != null )
		{
			UISkillElement skillInfo = tabInfo.GetCurSkill();
		
			// Maxed skills never open the enchant popup.
			if ( skillInfo != null && skillInfo.isMax == false )
			{
				BSSkillLink selSkillLink = skillInfo.GetSkillInfo();
				
				if ( selSkillLink != null )
				{				
					// This looks up the row for the level after the current one. A null result
					// means no further enchant exists, and no popup appears.
					DBSkillPoint nextSkillPoint = NGCDataMgr.Instance.DBNSkillPointListB.Get ( new DBSkillPoint((int)skillInfo.skillType,skillInfo.GetSkillInfo().DBSkillLink.Order,selSkillLink.EnchantLevel+1), new DBSkillPointComparer() );		
					
					string skillName = SolriRel.FLLocalizeMgr.Instance.Find( selSkillLink.DBSkillLink.Text_Tile_ID );
					
					if ( nextSkillPoint != null )
					{
						SetupEnchantCost ( nextSkillPoint.ReqSkillPoint );
						
						m_PopupEnchantMsg.text = SolriRel.FLLocalizeMgr.Instance.Find ( (int)DefineBuiltInTextID.Skill_Enchant_SkillName, skillName );
						
						// The ID joins one digit of class, one digit of skill type and two digits
						// of order. For example, class 2, ACTIVE (1) and order 3 form "2103",
						// which is 2103.
						enchantSkillLinkID = System.Convert.ToInt32 ( string.Format( "{0:D1}{1:D1}{2:D2}", (int)NGCCharacterMgr.Instance.ChaInfo.Class, (int)skillInfo.skillType, skillInfo.skillOrder ) );
						
						EnablePopupEnchantSkillPoint();
					}
				}
			}
		}
	}
//-------------------------------------------------------------------------------------------------
//skill info display interface
	public void ShowMessage()
	{
		m_SkillInfo.ShowMessage();
	}
	
	public void ShowSelSkillInfo()
	{
		UISkillTab tabInfo = GetCurTab();
		
		if ( tabInfo != null )
		{
			UISkillElement skillInfo = tabInfo.GetCurSkill();
			
			if ( skillInfo != null )
			{
				BSSkillLink selSkillLink = skillInfo.GetSkillInfo();
				
				ShowSkillInfo ( selSkillLink, skillInfo.skillType );
			}
		}
	}
	
	public void ShowSkillInfo ( BSSkillLink skillInfo, UISkillElement.SKILL_TYPE skillType )
	{
		m_SkillInfo.ShowSkillInfo ( skillInfo, skillType );
	}
}
