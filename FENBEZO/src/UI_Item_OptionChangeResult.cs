/*
 * A popup that shows the result of rerolling an equipment item's added options. Show stores the
 * new options and the item, hides the result area and starts the effect, then uses Invoke to run
 * SetDataAndUI after the time the effect generator returns. SetDataAndUI fills the new and
 * previous option labels, the count text and the cost, then reveals the result area. The select
 * buttons send a REOPTION_FIX request with the flag false (BN_SelectPrevOption) or true
 * (BN_SelectNowOption). BN_OptionChange passes a reroll back to the option-change panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Item_OptionChangeResult : UI_ActionControl_Popup
{
	public UILabel[] m_laPrevOption;
	public UILabel[] m_laCurrentOption;
	public UILabel m_laExplain;
	public UIButton m_bnChange;
	public UILabel m_laCost;

	public GameObject m_objResult;
	public UIEffectGenerator m_UIEffectGenerator;

	NGCWCFWebAddOption[] m_changeOptions;
	NGCItemEquip m_targetItem;

	public void Show(NGCWCFWebAddOption[] changeOptions, NGCItemEquip targetItem)
	{
		m_targetItem = targetItem;
		m_changeOptions = changeOptions;
		m_objResult.SetActive(false);
		float fTime = PlayEffect();

		// The delay equals the value Generator returns, so the result appears after the effect has
		// played.
		Invoke("SetDataAndUI", fTime);
		gameObject.SetActive(true);

		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Inven_ChangeOption_Result;
	}

	public float PlayEffect()
	{
		return m_UIEffectGenerator.Generator();
	}

	void SetDataAndUI()
	{
        // 옵션 설정
        List<int> newOption = new List<int>();
        List<int> newValue = new List<int>();

        // Splits each option into parallel id and value arrays in the same order, the form
        // SET_UI_EQUIP_ITEM_ADD_OPTION also takes for the item's existing options.
        for (int i = 0; i <  m_changeOptions.Length; i++)
        {
            newOption.Add(m_changeOptions[i].id);
            newValue.Add(m_changeOptions[i].val);
        }

		DefineNGCGamePlay.SET_UI_EQUIP_ITEM_ADD_OPTION(newOption.ToArray(), newValue.ToArray(), m_laCurrentOption);		// 변경된 나의 옵션
        DefineNGCGamePlay.SET_UI_EQUIP_ITEM_ADD_OPTION(m_targetItem.AddOptions, m_targetItem.AddOptionValues, m_laPrevOption);			// 기존 나의 옵션

        // The count goes into the text as a string, and an empty result shows "0".
        if (m_changeOptions == null || m_changeOptions.Length <= 0)
        {
            m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.NewOption_Number, "0");	
        }
        else
        {
            m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.NewOption_Number, m_changeOptions.Length.ToString());	
        }
			

		m_laCost.text = DefineNGCGamePlay.ChangeWon(m_targetItem.GetOptionChangeCost());

		m_objResult.SetActive(true);
    }

	/// <summary>
	/// Hands control back to the option-change panel by turning its effect back on, and removes
	/// this popup's effect.
	/// </summary>
	protected override void Close()
	{
		LobbyMgr.root.Inventory.UI_OptionChange.ShowEffect(true);

		m_UIEffectGenerator.Destory();

		gameObject.SetActive(false);

		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Inven_ChangeOption;
	}

	public void BN_OptionChange()
	{
		LobbyMgr.root.Inventory.UI_OptionChange.BN_OptionChange();
	}

	public void BN_SelectPrevOption()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemReOptionFix(m_targetItem, m_changeOptions, false), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.REOPTION_FIX);
	}

	public void BN_SelectNowOption()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemReOptionFix(m_targetItem, m_changeOptions, true), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.REOPTION_FIX);

        // The tutorial advances only when its current step matches this selection.
        if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.ID_PLAY.s4LS_Lobby_Inven_ChangeOption_Result_Select))
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.ID_PLAY.s4LS_Lobby_Inven_ChangeOption_Result_Select, 0);
	}
}
