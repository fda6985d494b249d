/*
 * Runs one tab of a skill panel: it holds a list of skill elements, at most one of them selected,
 * and keeps their equip marks in step with the character's skill tree. Selecting an element casts
 * its skillOrder to the enum for the tab type, fetches that skill link and passes it to the linked
 * panel for display. Registering equips the selected element into the panel's current slot, then
 * ReflashTab redraws the marks and slot icons. Tab and enchant clicks go to the panel through
 * SendMessage with m_TabIndex. UnselectTab clears the selection, so the next SelectTab picks
 * element 0 again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISkillTab : MonoBehaviour {

    /// <summary>
    /// Decides which skill tree enum skillOrder is cast to and which slot the tab drives. GENERAL
    /// and NONE have no branch in SelectTab, SelectSkill or ReflashTab, so such tabs get null skill
    /// info and send no slot click, and ReflashTab only clears their equip marks.
    /// </summary>
    public enum TAB_TYPE
    {
        NONE = -1,
        GENERAL = 0,
        ACTIVE = 1,
        BUFF = 2,
        PASSIVE = 3,
    }

    /// <summary>
    /// This is an index into m_SkillList, not a skillOrder, so it means the first element in list
    /// order. SortAndAdjustElementPosition does not change that order.
    /// </summary>
    private const int DEFAULT_SELECT_SKILL_INDEX = 0;

	public UISkillPanel m_LinkedPanel;

    public TAB_TYPE m_TabType = TAB_TYPE.NONE;
    /// <summary>
    /// Sent to the panel with OnTabClick and OnEnchantSkill to tell the tabs apart; it is -1 until
    /// assigned.
    /// </summary>
    public int m_TabIndex = -1;

    public List<UISkillElement> m_SkillList = new List<UISkillElement>();

    public GameObject m_TabScroll;
    public GameObject m_TabGrid;

    public Vector3 m_ElementScale = Vector3.one;
    /// <summary>
    /// Top y and row spacing that AdjustElementPosition uses to stack the elements.
    /// </summary>
    public float m_ElementYPosition;
    public float m_ElementHeight;
    /// <summary>
    /// Index into m_SkillList of the selected element, or -1 when none is selected.
    /// </summary>
    private int m_CurSelSkillIndex = -1;

    public UI_SelectButton m_ButtonProcess;

    /// <summary>
    /// Sorts element GameObjects by skillOrder, lowest first: orders 3, 1, 2 come out as 1, 2, 3.
    /// Both objects need a UISkillElement component.
    /// </summary>
    public class SkillComparer : IComparer<GameObject>
    {
        public int Compare(GameObject l_obj, GameObject r_obj)
        {
            UISkillElement l_element = l_obj.GetComponent<UISkillElement>();
            int left = l_element.skillOrder;

            UISkillElement r_element = r_obj.GetComponent<UISkillElement>();
            int right = r_element.skillOrder;

            if (left < right)
                return -1;
            else if (left > right)
                return 1;
            return 0;
        }
    }


	// Use this for initialization
    public void Initialize()
    {
		foreach(UISkillElement element in m_SkillList)
		{
			element.Initialize();
            element.SetupSkillInfo();
		}
        
        ReflashTab();
	}

    private void EnableTabPage()
    {
        m_TabScroll.SetActive(true);
    }

    private void DisableTabPage()
    {
        m_TabScroll.SetActive(false);
    }

    public void SelectTab()
    {
        // SelectSkill ignores a repeat of the current index. So this only shows skill info again
        // when UnselectTab cleared the selection or another element is selected.
        SelectSkill(DEFAULT_SELECT_SKILL_INDEX);
        // The passive tab shows the panel's passive message and mask, and every other tab hides
        // them.
        if (m_TabType == TAB_TYPE.PASSIVE)
        {
            m_LinkedPanel.EnablePassiveMessage();
            m_LinkedPanel.EnablePassiveMaskImg();
        }
        else
        {
            m_LinkedPanel.DiasblePassiveMessage();
            m_LinkedPanel.DiasblePassiveMaskImg();
        }
        // Tells the panel which slot to focus. An active tab keeps the current slot if it is
        // ACTIVE1 or ACTIVE2 and falls back to ACTIVE1 otherwise. A buff tab sends BUFF and a
        // passive tab sends NONE. DontRequireReceiver lets the call pass when no handler exists.
        switch (m_TabType)
        {
            case TAB_TYPE.ACTIVE:
                UISkillSlot l_slot = m_LinkedPanel.GetCurSlot();
                if(l_slot != null)
                {
                    if(l_slot.m_SlotType == UISkillSlot.SLOT_TYPE.ACTIVE1 || l_slot.m_SlotType == UISkillSlot.SLOT_TYPE.ACTIVE2)
                    {
                        m_LinkedPanel.SendMessage("OnSlotClick", (int)l_slot.m_SlotType, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        m_LinkedPanel.SendMessage("OnSlotClick", (int)UISkillSlot.SLOT_TYPE.ACTIVE1, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else
                {
                    m_LinkedPanel.SendMessage("OnSlotClick", (int)UISkillSlot.SLOT_TYPE.ACTIVE1, SendMessageOptions.DontRequireReceiver);
                }
                break;
            case TAB_TYPE.BUFF:
                m_LinkedPanel.SendMessage("OnSlotClick", (int)UISkillSlot.SLOT_TYPE.BUFF, SendMessageOptions.DontRequireReceiver);
                break;
            case TAB_TYPE.PASSIVE:
                m_LinkedPanel.SendMessage("OnSlotClick", (int)UISkillSlot.SLOT_TYPE.NONE, SendMessageOptions.DontRequireReceiver);
                break;
        }
		EnableTabPage();
	}

	public void UnselectTab()
	{
        DisableTabPage();
        // The element is unselected before the index goes back to -1, so the next SelectTab
        // selects element 0 afresh.
        if (m_CurSelSkillIndex >= 0)
        {
            m_SkillList[m_CurSelSkillIndex].UnselectSkill();
        }
        m_CurSelSkillIndex = -1;
	}

    public void OnTabClick()
    {
        if (m_LinkedPanel != null)
        {
            m_LinkedPanel.SendMessage("OnTabClick", m_TabIndex, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnSkillClick(int p_SkillIndex)
    {
        SelectSkill(p_SkillIndex);
    }

    public void OnEnchantSkill(int p_SkillIndex)
    {
        // The selection changes before the message is sent, so the chosen element is already
        // current when the panel handles it. The message carries the tab index, not the skill
        // index.
        SelectSkill(p_SkillIndex);
        if (m_LinkedPanel != null)
        {
            m_LinkedPanel.SendMessage("OnEnchantSkill", m_TabIndex, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnRegisterSkill(int p_SkillIndex)
    {
        SelectSkill(p_SkillIndex);
        // Continues only if some element is selected. An out-of-range index with no earlier
        // selection equips nothing.
        if (m_CurSelSkillIndex >= 0)
        {
            UISkillSlot curSlot = UISkillPanel.root.GetCurSlot();
            BSSkillLink[] activeLink = NGCCharacterMgr.Instance.ChaSkillTree.SelectActiveSkillLink;
            BSSkillLink buffLink = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();
            if (curSlot != null)
            {
                // The slot and tab must match: ACTIVE1 or ACTIVE2 needs an active tab, and BUFF
                // needs a buff tab. Entry 0 of SelectActiveSkillLink pairs with ACTIVE1 and index
                // 0 of EquipActiveSkill, and entry 1 with ACTIVE2. A slot that already holds the
                // same order is skipped, so the effect and isRegister fire only on a change. For
                // example, with ACTIVE2 holding order 4 and order 4 selected, nothing happens.
                if (curSlot.m_SlotType == UISkillSlot.SLOT_TYPE.ACTIVE1 && m_TabType == TAB_TYPE.ACTIVE)
                {
                    if (activeLink[0].DBSkillLink.Order != m_SkillList[m_CurSelSkillIndex].skillOrder)
                    {
                        NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)m_SkillList[m_CurSelSkillIndex].skillOrder,0);
                        m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.ACTIVE1).PlayEffectAni();
                        m_LinkedPanel.isRegister = true;
                    }
                }
                else if (curSlot.m_SlotType == UISkillSlot.SLOT_TYPE.ACTIVE2 && m_TabType == TAB_TYPE.ACTIVE)
                {
                    if (activeLink[1].DBSkillLink.Order != m_SkillList[m_CurSelSkillIndex].skillOrder)
                    {
                        NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)m_SkillList[m_CurSelSkillIndex].skillOrder,1);
                        m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.ACTIVE2).PlayEffectAni();
                        m_LinkedPanel.isRegister = true;
                    }
                }
                else if (curSlot.m_SlotType == UISkillSlot.SLOT_TYPE.BUFF && m_TabType == TAB_TYPE.BUFF)
                {
                    if (buffLink.DBSkillLink.Order != m_SkillList[m_CurSelSkillIndex].skillOrder)
                    {
                        NGCCharacterMgr.Instance.ChaSkillTree.EquipBuffSkill((DefineNGCGamePlay.SKILL_BUFF_TYPE)m_SkillList[m_CurSelSkillIndex].skillOrder);
                        m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.BUFF).PlayEffectAni();
                        m_LinkedPanel.isRegister = true;
                    }
                }
            }
            // Runs whenever an element is selected, even if nothing was equipped, to redraw equip
            // marks and slot icons.
            ReflashTab();
        }
    }

    /// <summary>
    /// Returns null when nothing is selected or the index no longer fits the list.
    /// </summary>
    public UISkillElement GetCurSkill()
    {
        if (m_CurSelSkillIndex >= 0 && m_CurSelSkillIndex < m_SkillList.Count)
        {
            return m_SkillList[m_CurSelSkillIndex];
        }
        return null;
    }

    public void ResetSkill()
    {
        foreach (var skill in m_SkillList)
        {
            skill.ResetSkill();
        }
        ReflashTab();
    }

    /// <summary>
    /// Searches by skillOrder, not by list index, and returns the first match or null.
    /// </summary>
    public UISkillElement GetSkill(int order)
    {
        UISkillElement skill = null;
        for (int i = 0; i < m_SkillList.Count; ++i)
        {
            if (m_SkillList[i].skillOrder == order)
            {
                skill = m_SkillList[i];
                break;
            }
        }
        return skill;
    }

    private void SelectSkill(int p_SelectIndex)
    {
        // A repeated index does nothing. An index not below Count is ignored, and the old
        // selection stays.
        if (m_CurSelSkillIndex != p_SelectIndex)
        {
            if (m_SkillList.Count > p_SelectIndex)
            {
                if (m_CurSelSkillIndex >= 0)
                {
                    m_SkillList[m_CurSelSkillIndex].UnselectSkill();
                }
                m_SkillList[p_SelectIndex].SelectSkill();
                BSSkillLink l_link = null;
                UISkillElement.SKILL_TYPE type = UISkillElement.SKILL_TYPE.NONE;
                // For GENERAL or NONE tabs the link stays null and the type stays NONE, and the
                // panel is still called with them.
                if (m_TabType == TAB_TYPE.ACTIVE)
                {
                    l_link = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)m_SkillList[p_SelectIndex].skillOrder);
                    type = UISkillElement.SKILL_TYPE.ACTIVE;
                }
                else if (m_TabType == TAB_TYPE.BUFF)
                {
                    l_link = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)m_SkillList[p_SelectIndex].skillOrder);
                    type = UISkillElement.SKILL_TYPE.BUFF;
                }
                else if (m_TabType == TAB_TYPE.PASSIVE)
                {
                    l_link = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_PASSIVE_TYPE)m_SkillList[p_SelectIndex].skillOrder);
                    type = UISkillElement.SKILL_TYPE.PASSIVE;
                }
                m_LinkedPanel.ShowSkillInfo(l_link, type);
                // The new index is stored only after the panel is updated, and the old element was
                // already unselected above.
                m_CurSelSkillIndex = p_SelectIndex;
            }
        }
    }

    public void ReflashTab()
    {
        // Clearing every mark first removes marks left from an earlier equip. The loops below
        // restore marks only on the matching elements.
        foreach (UISkillElement l_element in m_SkillList)
        {
            l_element.DisableEquipMark();
        }

        if (m_TabType == TAB_TYPE.ACTIVE)
        {
            BSSkillLink[] equipList = NGCCharacterMgr.Instance.ChaSkillTree.SelectActiveSkillLink;
            foreach (UISkillElement l_element in m_SkillList)
            {
                BSSkillLink link = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)l_element.skillOrder);
                // Links are compared by reference, so an element is marked when the tree returns
                // the very object held in that equip entry. The slot's icon and enchant level are
                // written at the same time. So a slot is redrawn only if a matching element exists
                // in this tab.
                if (equipList[0] == link)
                {
                    l_element.EnableEquipMark();
                    m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.ACTIVE1).SlotIcon(equipList[0].DBSkillLink.Icon_File_Name);
                    m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.ACTIVE1).SetupLevel(equipList[0].EnchantLevel);
                }
                if (equipList[1] == link)
                {
                    l_element.EnableEquipMark();
                    m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.ACTIVE2).SlotIcon(equipList[1].DBSkillLink.Icon_File_Name);
                    m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.ACTIVE2).SetupLevel(equipList[1].EnchantLevel);
                }
            }
        }
        else if (m_TabType == TAB_TYPE.BUFF)
        {
            BSSkillLink equip = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();
            foreach (UISkillElement l_element in m_SkillList)
            {
                BSSkillLink link = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)l_element.skillOrder);
                // The same reference match, applied to the single buff slot.
                if (equip == link)
                {
                    l_element.EnableEquipMark();
                    m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.BUFF).SlotIcon(equip.DBSkillLink.Icon_File_Name);
                    m_LinkedPanel.GetSlot(UISkillSlot.SLOT_TYPE.BUFF).SetupLevel(equip.EnchantLevel);
                }
            }
        }
        else if (m_TabType == TAB_TYPE.PASSIVE)
        {

        }
    }

    public void SortAndAdjustElementPosition()
    {
        // Sorts a separate list of GameObjects. The elements move on screen, but m_SkillList and
        // the indices used for selection keep their order.
        List<GameObject> objList = new List<GameObject>();
        foreach (UISkillElement element in m_SkillList)
        {
            objList.Add(element.gameObject);
        }
        objList.Sort(new SkillComparer());
        AdjustElementPosition(objList);
    }

    private void AdjustElementPosition(List<GameObject> objList)
    {
        int l_index = 0;
        foreach (GameObject obj in objList)
        {
            // Null entries are skipped without taking a row. Row n sits at m_ElementYPosition -
            // m_ElementHeight * n. With values 100 and 40, the third element (n = 2) lands at y
            // 20.
            if (obj != null)
            {
                obj.transform.localPosition = new Vector3(0.0f, m_ElementYPosition - (m_ElementHeight * l_index), 0.0f);
                ++l_index;
            }
        }
    }

    // 重置滚动条的值，至顶端
    public void ResetViewPosition()
    {
        if (m_TabScroll != null)
        {
            // Does nothing when the scroll object or its UIScrollView is missing.
            UIScrollView l_scrollView = m_TabScroll.GetComponent<UIScrollView>();
            if (l_scrollView != null)
            {
                l_scrollView.ResetPosition();
            }
        }
    }

    public void ForceButtonClick()
    {
        if (m_ButtonProcess != null)
        {
            m_ButtonProcess.buttonSelection();
        }
    }
}
