/*
 * Read-only detail panel for a friend's jinn card. Show stores the item, fills icon, grade, level,
 * name, point total, skill, five stat bonuses and added options, and then activates the panel;
 * closing or disabling clears the stored item.
 */
using UnityEngine;
using SolriRel;

public class UI_Item_Info_Card_Friend : MonoBehaviour
{
	public UILabel	laGrade;
	public UILabel	laLevel;
	public UILabel	laName;
	
	public UILabel	laSkill;
	public UILabel	laSkill_Explain;
	public UISprite	spSkill;
	
	public UISprite spIcon;
	public UILabel	laCon;
	public UILabel	laAttack_P;
	public UILabel	laAttack_M;
	public UILabel	laDefense_P;
	public UILabel	laDefense_M;
	
	public UILabel[]	laOption;
	
	public PsdLayerSpriteFont	laItemPoint;
	
	NGCItemJinn	m_Item;
	
	public NGCItemJinn Item
	{
		get
		{
			return m_Item;
		}
	}
	
	void SetUI()
	{
		spIcon.spriteName = m_Item.IconSpriteName_S;		// 이미지
		
		laGrade.text = m_Item.Grade.ToString();				// 등급
		laLevel.text = "Lv." + m_Item.Level;				// 레벨
		laName.text = m_Item.Name;							// 이름
		laItemPoint.text = m_Item.TotalPoint.ToString();	// 아이템 포인트
		
		spSkill.spriteName = m_Item.SkillIconName;			// 스킬
		laSkill.text = m_Item.SkillName;
		laSkill_Explain.text = m_Item.SkillExplain;

		// Each bonus is rounded through MyMath.Rounding with zero digits, cast to int and shown
		// with a leading plus sign.
		laCon.text = "+"+ (int)MyMath.Rounding(m_Item.HP, 0);									// 오른쪽 스텟
		laAttack_P.text = "+"+ (int)MyMath.Rounding(m_Item.PAttack, 0);
		laAttack_M.text = "+"+(int)MyMath.Rounding(m_Item.MAttack, 0);
		laDefense_P.text = "+"+(int)MyMath.Rounding(m_Item.PDefense, 0);
		laDefense_M.text = "+"+(int)MyMath.Rounding(m_Item.MDefense, 0);
		
		// Fills the laOption labels from the item's AddOptions and AddOptionValues.
		DefineNGCGamePlay.SET_UI_EQUIP_ITEM_ADD_OPTION(m_Item.AddOptions, m_Item.AddOptionValues, laOption);
	}
	
	public void Show(NGCItemJinn info)
	{
		m_Item = info;

		SetUI();

		gameObject.SetActive(true);
	}
	
	public void OnDisable()
	{
		m_Item = null;
	}
	
	public void BN_Close()
	{
		// Hides the panel; both OnDisable and the next line clear the stored item.
		gameObject.SetActive(false);	
		
		m_Item = null;
	}
	
}
