/*
 * Draws one row of the friend delegate-jinn picker and keeps it in step with the shared selection
 * in UI_Card_Friend_Select. Each frame, Update shows the cooldown text and mask, and the mask in
 * turn decides which action button SetButtonType offers. BN_Select and BN_Release move the shared
 * Select marker onto this row or back to the row container and record or clear the choice. Both
 * then call RenewItemSelection so every row refreshes its button.
 */
using UnityEngine;
using System;
using SolriRel;
using System.Collections.Generic;

public class UI_Card_Friend_Slot : MonoBehaviour
{
	/// <summary>
	/// Return codes of IsSelected: info only, release, or select.
	/// </summary>
	private const int INFOMATION_WINDOW = -1;
	private const int RELEASE_WINDOW = 1;
	private const int SELECT_WINDOW = 0;

	/// <summary>
	/// Extra button for the info popup. SetButtonType rebuilds it, and it is null while the row is
	/// on cooldown.
	/// </summary>
	private UI_Item_Info_Card.OtherBtn btnInfo;

	private NGCFriendDelegateCardInfo m_Info;
	public UILabel m_laName_User;
	public UILabel m_laCoolTime;
	public UILabel m_laButton;
	public GameObject m_objMask;

	public Transform iconRoot;

	public NGCUIIcon icon;

	public void Show(NGCFriendDelegateCardInfo info)
	{
		m_Info = info;
		
		// The icon is created once per row, then reused and re-initialised on later calls.
		if (icon == null)
		{
			icon = Instantiate(LobbyMgr.root.preUIICon) as NGCUIIcon;
			
			icon.transform.parent = iconRoot;
			icon.transform.localPosition = Vector3.zero;
			icon.transform.localScale = Vector3.one;
		}
		
		icon.init(info.jinnDelegate, BN_ItemInfo, false);
		icon.IsLock(false); 
		icon.SetDepth(20);
		
		m_laName_User.text = m_Info.Name;
		// Showing any row clears the picker's current selection and hides its Select marker.
		BN_Release();
		
		base.gameObject.SetActive(true);
	}

	public void BN_ItemInfo(object arg)
	{
		BN_ItemInfo();
	}

	public void BN_ItemInfo()
	{
		List<UI_Item_Info_Card.OtherBtn> btnInfoList = new List<UI_Item_Info_Card.OtherBtn>();
		
		// Buttons are recomputed before the popup opens, so btnInfo matches the current selection.
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.RenewItemSelection();


		if( btnInfo != null )
		{
			btnInfoList.Add(btnInfo);
		}
	
		LobbyMgr.root.BN_Info_Jinn(m_Info.jinnDelegate, btnInfoList.ToArray());
	}

	public void BN_Item()
	{
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.RenewItemSelection();

		// Runs the same action the popup button would run, with no popup.
		if (btnInfo != null)
		{
			btnInfo.func();	
		}
	}

	public void BN_Select()
	{
		// The single Select marker is reparented under this row at its origin, so it moves away
		// from whichever row held it before.
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.Select.gameObject.SetActive(true);
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.Select.parent = transform;
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.Select.localPosition = Vector3.zero;
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.SelectItem(m_Info);
		
		if (LobbyMgr.root.UI_Info_Card != null)
		{
			LobbyMgr.root.UI_Info_Card.BN_Close();
		}
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.RenewItemSelection();
	}
	
	public void BN_Release()
	{
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.Select.gameObject.SetActive(false);
		// The marker is hidden and returned to the row container.
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.Select.parent = transform.parent;
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.SelectItem(null);
		
		if (LobbyMgr.root.UI_Info_Card != null)
		{
			LobbyMgr.root.UI_Info_Card.BN_Close();
		}
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.RenewItemSelection();
	}

	public void SetButtonType()
	{
		int isSelect = IsSelected();

		switch(isSelect)
		{
		case INFOMATION_WINDOW:
			btnInfo = null;
			break;
		case RELEASE_WINDOW:
			btnInfo = new UI_Item_Info_Card.OtherBtn();
			btnInfo.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Friend_Clear);
			btnInfo.func = BN_Release;
			break;
		case SELECT_WINDOW:
			btnInfo = new UI_Item_Info_Card.OtherBtn();
			btnInfo.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Friend_Choice);
			btnInfo.func = BN_Select;
			break;
		}
	}

	private int IsSelected()
	{
		// An active mask means the jinn is still on cooldown, so only the info popup is offered.
		// Otherwise rows are compared with the current selection by Name.
		if(m_objMask.gameObject.activeInHierarchy == true)
		{
			return INFOMATION_WINDOW;
		}
		else
		{
			if(LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.SelInfo != null)
			{
				if(LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.SelInfo.Name == m_Info.Name)
				{
					return RELEASE_WINDOW;
				}
				return SELECT_WINDOW;
			}
		}
		return SELECT_WINDOW;
	}

	void Update()
	{
		// The mask's state here also decides the result of IsSelected. The button label is only
		// updated when btnInfo exists, so it keeps its last text otherwise.
		TimeSpan time = m_Info.UsePossibleTime - ComNGCApp.root.BaseTime.DateTime;
		if (time.TotalSeconds > 0)
		{
			m_laCoolTime.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.LeftTime_CountDown_FriendJinn, DefineNGCGamePlay.TO_TEXT_TIME(time));
			m_objMask.SetActive(true);
			if (m_laButton != null)
				m_laButton.gameObject.SetActive(false);
		}
		else
		{
			m_laCoolTime.text = string.Empty;
			m_objMask.SetActive(false);
			if (m_laButton != null)
			{
				if (btnInfo != null)
				{
					m_laButton.text = btnInfo.text;
					m_laButton.gameObject.SetActive(true);
				}
			}
		}
	}
}
