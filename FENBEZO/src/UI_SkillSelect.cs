/*
 * Drives a popup for choosing one of six skills for a buff slot or for one of two active slots.
 * Show must run first: it stores the slot type and paints every skill's icon, equipped marker and
 * combo level locks from the character's skill tree and level. BN_Skill then records the clicked
 * index in m_nSelect, and BN_Equip and BN_Detail read that index to equip the skill or fill the
 * detail panel. The slot type decides throughout whether an index is cast to the buff or the
 * active skill enum.
 */
using UnityEngine;

public class UI_SkillSelect : MonoBehaviour
{

    public UISprite[] m_spIcon;
    public GameObject[] m_objEquip;
    public UILabel[] m_laMainLv;
    public UILabel[] m_laComboLv_0;
    public UILabel[] m_laComboLv_1;
    public UILabel[] m_laComboLv_2;
    public UILabel[] m_laComboLv_3;
    public GameObject[] m_objComboLock_0;
    public GameObject[] m_objComboLock_1;
    public GameObject[] m_objComboLock_2;
    public GameObject[] m_objComboLock_3;

    public UILabel m_laSelectSkill_Name;
    public UILabel m_laSelectSkill_Explain;
    public UISprite m_spSelect;
    public UIImageButton m_bnEquip;
    public UIImageButton m_bnDetail;

    public GameObject m_objDetail;
    public UISprite m_spDetail_SkillIcon;
    public UILabel m_laDetail_Name;
    public UILabel[] m_laDetail_ComboName;
    public UILabel[] m_laDetail_ComboExplain;

    public enum TYPE
    {
        SLOT_1,
        SLOT_2,
        SLOT_B,
    }

    /// <summary>
    /// Learned flag per skill, sized to the six skills that Show loops over.
    /// </summary>
    private bool[] m_bIsLearn = new bool[6];
    
    public void BN_Equip()
    {
        // SLOT_1 and SLOT_2 map to active slots 0 and 1, while the buff slot has a single entry.
        // Only BN_Skill enables the equip button, so m_nSelect is already set when this runs.
        if (m_eType == TYPE.SLOT_B)
        {
            NGCCharacterMgr.Instance.ChaSkillTree.EquipBuffSkill((DefineNGCGamePlay.SKILL_BUFF_TYPE)m_nSelect);
        }
        else if (m_eType == TYPE.SLOT_1)
        {
            NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)m_nSelect, 0);
        }
        else if (m_eType == TYPE.SLOT_2)
        {
            NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)m_nSelect, 1);
        }

        gameObject.SetActive(false);
    }

    public void BN_Detail()
    {
        BSSkillLink s;

        // Uses the same index-to-enum choice as Show, so the detail panel matches the highlighted
        // skill.
        if (m_eType == TYPE.SLOT_B)
        {
            s = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)m_nSelect);
        }
        else 
        {
            s = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)m_nSelect);
        }

        m_spDetail_SkillIcon.spriteName = s.DBSkillLink.Icon_File_Name;
        m_laDetail_Name.text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Text_Tile_ID);

        // The four combo entries are filled by fixed index, so each detail array needs at least
        // four labels.
        m_laDetail_ComboName[0].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Title_ID_1);
        m_laDetail_ComboName[1].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Title_ID_2);
        m_laDetail_ComboName[2].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Title_ID_3);
        m_laDetail_ComboName[3].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Title_ID_4);

        m_laDetail_ComboExplain[0].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Content_ID_1);
        m_laDetail_ComboExplain[1].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Content_ID_2);
        m_laDetail_ComboExplain[2].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Content_ID_3);
        m_laDetail_ComboExplain[3].text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Skill_Text_Content_ID_4);


        m_objDetail.SetActive(true);
    }

    public void BN_Close_Detail()
    {
        m_objDetail.SetActive(false);
    }

	public void BN_Close()
	{
		gameObject.SetActive(false);
	}

    public void Show(TYPE eType)
    {
        // Clears any earlier selection, so nothing is highlighted and both buttons stay disabled
        // until BN_Skill runs.
        m_objDetail.SetActive(false);

        m_laSelectSkill_Name.text = string.Empty;
        m_laSelectSkill_Explain.text = string.Empty;
        m_spSelect.gameObject.SetActive(false);
        m_bnEquip.isEnabled = false;
        m_bnDetail.isEnabled = false;

        m_eType = eType;

        NGCChaInfo chaInfo = NGCCharacterMgr.Instance.ChaInfo;
        BSSkillLink s;

        BSSkillLink[] equipArr = NGCCharacterMgr.Instance.ChaSkillTree.SelectActiveSkillLink;
        BSSkillLink buffEquipSkill = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();

        // The count is fixed at six skills, so every per-skill array here must hold at least six
        // elements.
        for (int i = 0; i < 6; ++i)
        {
            if (m_eType == TYPE.SLOT_B)
            {
                s = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)i);
            }
            else 
            {
                s = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)i);
            }

            m_bIsLearn[i] = s.IsLearn();

            // An unlearned skill uses the same sprite name with a "_D" suffix.
            m_spIcon[i].spriteName = s.DBSkillLink.Icon_File_Name + (m_bIsLearn[i] == true ? string.Empty : "_D");

            if (m_eType == TYPE.SLOT_B)
            {
                m_objEquip[i].SetActive(buffEquipSkill == s);
            }
            else
            {
                // An active skill is marked if it fills either of the two active slots.
                m_objEquip[i].SetActive(equipArr[0] == s || equipArr[1] == s);
            }

            m_laMainLv[i].text = m_bIsLearn[i] == true ? string.Empty : string.Format("LV.{0}", s.DBSkillLink.Need_Level_1);

            // Each combo tier stays locked while the character is below its required level. For
            // example, at level 12 with a Need_Level_2 of 15, tier 1 shows its lock and the text
            // LV.15, while a tier needing 10 shows no lock and empty text.
            bool bolCecomLv = chaInfo.Level >= s.DBSkillLink.Need_Level_1;
            m_objComboLock_0[i].gameObject.SetActive(!bolCecomLv);
            m_laComboLv_0[i].text = bolCecomLv == true ? string.Empty : string.Format("LV.{0}", s.DBSkillLink.Need_Level_1);

            bolCecomLv = chaInfo.Level >= s.DBSkillLink.Need_Level_2;
            m_objComboLock_1[i].gameObject.SetActive(!bolCecomLv);
            m_laComboLv_1[i].text = bolCecomLv == true ? string.Empty : string.Format("LV.{0}", s.DBSkillLink.Need_Level_2);

            bolCecomLv = chaInfo.Level >= s.DBSkillLink.Need_Level_3;
            m_objComboLock_2[i].gameObject.SetActive(!bolCecomLv);
            m_laComboLv_2[i].text = bolCecomLv == true ? string.Empty : string.Format("LV.{0}", s.DBSkillLink.Need_Level_3);

            bolCecomLv = chaInfo.Level >= s.DBSkillLink.Need_Level_4;
            m_objComboLock_3[i].gameObject.SetActive(!bolCecomLv);
            m_laComboLv_3[i].text = bolCecomLv == true ? string.Empty : string.Format("LV.{0}", s.DBSkillLink.Need_Level_4);
        }
        // The popup appears only after every slot has been filled.
        gameObject.SetActive(true);
    }

    private TYPE m_eType;
    /// <summary>
    /// Index of the selected skill, from 0 to 5, set by BN_Skill and read by BN_Equip and
    /// BN_Detail.
    /// </summary>
    private int m_nSelect;

    public void BN_Skill(GameObject obj)
    {
        // The clicked object's name picks the index, and a name that matches none of the six
        // leaves m_nSelect at its previous value.
        if (obj.name == "Sprite_Skill_0")
        {
            m_nSelect = 0;
        }

        if (obj.name == "Sprite_Skill_1")
        {
            m_nSelect = 1;
        }

        if (obj.name == "Sprite_Skill_2")
        {
            m_nSelect = 2;
        }

        if (obj.name == "Sprite_Skill_3")
        {
            m_nSelect = 3;
        }

        if (obj.name == "Sprite_Skill_4")
        {
            m_nSelect = 4;
        }

        if (obj.name == "Sprite_Skill_5")
        {
            m_nSelect = 5;
        }

        m_spSelect.gameObject.SetActive(true);
        m_bnDetail.isEnabled = true;

        BSSkillLink[] equipArr = NGCCharacterMgr.Instance.ChaSkillTree.SelectActiveSkillLink;
        BSSkillLink buffEquipSkill = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink(); ;

        BSSkillLink s;

        if (m_eType == TYPE.SLOT_B)
        {
            s = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)m_nSelect);
            // Equipping is allowed only for a learned skill that is not already equipped in the
            // slot type being edited.
            m_bnEquip.isEnabled = s != buffEquipSkill && s.IsLearn();
        }
        else 
        {
            s = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)m_nSelect);
            m_bnEquip.isEnabled = s != equipArr[0] && s != equipArr[1] && s.IsLearn();
        }

        m_spSelect.transform.localPosition = obj.transform.localPosition;

        m_laSelectSkill_Name.text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Text_Tile_ID) + "(";
        // The name is followed, in parentheses, by localized entry 1313002 filled in with the last
        // skill link item's cooldown time. The bracketed hex code is an NGUI color tag for that
        // part.
        m_laSelectSkill_Name.text += "[ED6200]" + SolriRel.FLLocalizeMgr.Instance.Find(1313002, s.LastSkillLinkItem.GetLastCoolTime()) + ")";

        m_laSelectSkill_Explain.text = SolriRel.FLLocalizeMgr.Instance.Find(s.DBSkillLink.Text_Content_ID);
    }
}
