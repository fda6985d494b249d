/*
 * Fills the skill detail panel. ShowMessage hides every label. ShowSkillInfo shows the name and
 * description, then builds current-level and next-level rows. Each row comes from the skill point
 * table entry keyed by skill type, skill order and level. That entry's SkillUpRate is combined
 * with base effect values, which only buff skills take from their buff data. The next-level row,
 * including the required skill points, appears only while the next level is within the maximum and
 * a table entry exists for it.
 */
using UnityEngine;

public class UISkillInfo : MonoBehaviour 
{
//-------------------------------------------------------------------------------------------------
//UI
	public UILabel m_SkillName;	
	public UILabel m_SkillDescription;
	public UILabel m_CurLevel;
	public UILabel m_CurEffect;
	public UILabel m_NextLevel;
	public UILabel m_NextEffect;
	public UILabel m_SkillPoint;
//-------------------------------------------------------------------------------------------------
//manage UIParts
	public void ShowMessage()
	{
		m_SkillName.enabled        = false;
		m_SkillDescription.enabled = false;
		m_CurLevel.enabled         = false;
		m_CurEffect.enabled        = false;
		m_NextLevel.enabled        = false;
		m_NextEffect.enabled       = false;
		m_SkillPoint.enabled       = false;
	}
	
	public void ShowSkillInfo ( BSSkillLink skillInfo, UISkillElement.SKILL_TYPE skillType )
	{
		m_SkillName.enabled        = true;
		m_SkillDescription.enabled = true;
		m_CurLevel.enabled         = true;
		// The effect and next-level labels start hidden and are re-enabled only when a matching
		// table entry is found. The current-level label is enabled, but its text changes only when
		// an entry for the current level is found.
		m_CurEffect.enabled        = false;
		m_NextLevel.enabled        = false;
		m_NextEffect.enabled       = false;
		m_SkillPoint.enabled       = false;
		
		m_SkillName.text        = SolriRel.FLLocalizeMgr.Instance.Find ( skillInfo.DBSkillLink.Text_Tile_ID );		
		m_SkillDescription.text = SolriRel.FLLocalizeMgr.Instance.Find ( skillInfo.DBSkillLink.Text_Content_ID );
		
		// For non-buff skills both values stay 0, so the plain branch shows only the rate. For
		// example, a rate of 250 becomes 0 + 2.5, shown as "2.50".
		float efffect_para2 = 0.0f;
		float efffect_para3 = 0.0f;
		bool  resultPercent = false;
		
		if ( skillType == UISkillElement.SKILL_TYPE.BUFF )
		{
			BSSkill buffSkill = BSSkillMgr.Instance.Find ( skillInfo.DBSkillLink.Skill_ID_1 );
			
			// For Effect_ID 7 the base is the buff's Time, and the rate acts as a multiplier in
			// hundredths of a percent. For example, Time 10 with rate 500 gives 10 × 1.05 =
			// "10.50".
			if ( buffSkill.DBBuffInfo.Effect_ID == 7 )
			{
				efffect_para2 = buffSkill.DBBuffInfo.Time;
				resultPercent = true;
			}
			else
			{			
				// Other buffs scale both parameters by 100, then add rate/100. For example, Para2
				// 0.2 becomes 20, and with rate 150 it shows "21.50".
				efffect_para2 = buffSkill.DBBuffInfo.Efffect_Para2 * 100.0f;
				efffect_para3 = buffSkill.DBBuffInfo.Efffect_Para3 * 100.0f;
			}
		}
		
		int curLevel = skillInfo.EnchantLevel;
		int curRate  = 0;
		
		// If the enchant level is above the maximum, this whole block is skipped and the current
		// effect stays hidden.
		if ( curLevel <= NGCDataMgr.Instance.DataVar.skillInfo.maxSkillLevel )
		{			
			// The lookup builds a key object from type, order and level. The comparer matches
			// table rows against it, and a null result means no row exists for that level.
			DBSkillPoint curSkillPoint = NGCDataMgr.Instance.DBNSkillPointListB.Get ( new DBSkillPoint((int)skillType, skillInfo.DBSkillLink.Order, curLevel), new DBSkillPointComparer() );				
			
			if ( curSkillPoint != null )
			{
				curRate = curSkillPoint.SkillUpRate;
			
				m_CurLevel.text = SolriRel.FLLocalizeMgr.Instance.Find ( (int)DefineBuiltInTextID.Skill_Enchant_Level_Now, curLevel );
				
				// The two-value tooltip is used only when both parameters are positive. If only
				// Para2 is positive, the single-value branch is used.
				if ( efffect_para2 > 0.0f && efffect_para3 > 0.0f )
				{
					m_CurEffect.text = SolriRel.FLLocalizeMgr.Instance.Find ( curSkillPoint.EFFECT_TOOLTIP_TEXT_ID, string.Format("{0:f2}",(efffect_para2+(curRate/100.0f))), string.Format("{0:f2}",(efffect_para3+(curRate/100.0f))));
				}
				else if ( resultPercent == true )
				{
					m_CurEffect.text = SolriRel.FLLocalizeMgr.Instance.Find ( curSkillPoint.EFFECT_TOOLTIP_TEXT_ID, string.Format("{0:f2}",(efffect_para2*(1.0f+(curRate/10000.0f)))));
				}
				else
				{
					m_CurEffect.text = SolriRel.FLLocalizeMgr.Instance.Find ( curSkillPoint.EFFECT_TOOLTIP_TEXT_ID, string.Format("{0:f2}",(efffect_para2+(curRate/100.0f))));
				}
				
				m_CurEffect.enabled = true;
			}
			else
			{
				m_CurEffect.enabled = false;
			}
		}		
		
		// For a skill already at the maximum, nextLevel exceeds it. The block is skipped, so no
		// next-level info or cost is shown.
		int nextLevel = curLevel +1;
		int nextRate  = 0;
		
		if ( nextLevel <= NGCDataMgr.Instance.DataVar.skillInfo.maxSkillLevel )
		{			
			DBSkillPoint nextSkillPoint = NGCDataMgr.Instance.DBNSkillPointListB.Get ( new DBSkillPoint((int)skillType, skillInfo.DBSkillLink.Order, nextLevel), new DBSkillPointComparer() );				
			
			if ( nextSkillPoint != null )
			{
				nextRate = nextSkillPoint.SkillUpRate;
				
				m_NextLevel.text = SolriRel.FLLocalizeMgr.Instance.Find ( (int)DefineBuiltInTextID.Skill_Enchant_Level_Next, nextLevel );
				
				if ( efffect_para2 > 0.0f && efffect_para3 > 0.0f )
				{
					m_NextEffect.text = SolriRel.FLLocalizeMgr.Instance.Find ( nextSkillPoint.EFFECT_TOOLTIP_TEXT_ID, string.Format("{0:f2}",(efffect_para2+(nextRate/100.0f))), string.Format("{0:f2}",(efffect_para3+(nextRate/100.0f))));
				}
				else if ( resultPercent == true )
				{
					m_NextEffect.text = SolriRel.FLLocalizeMgr.Instance.Find ( nextSkillPoint.EFFECT_TOOLTIP_TEXT_ID, string.Format("{0:f2}",(efffect_para2*(1.0f+(nextRate/10000.0f)))));
				}
				else
				{
					m_NextEffect.text = SolriRel.FLLocalizeMgr.Instance.Find ( nextSkillPoint.EFFECT_TOOLTIP_TEXT_ID, string.Format("{0:f2}",(efffect_para2+(nextRate/100.0f))));
				}
				
				// Shows the skill points needed to reach nextLevel, not the points already spent.
				m_SkillPoint.text = SolriRel.FLLocalizeMgr.Instance.Find ( (int)DefineBuiltInTextID.Skill_Enchant_Require_SkillPoint, nextSkillPoint.ReqSkillPoint );
				
				m_NextLevel.enabled  = true;
				m_NextEffect.enabled = true;
				m_SkillPoint.enabled = true;
			}
			else
			{
				m_NextLevel.enabled  = false;
				m_NextEffect.enabled = false;
				m_SkillPoint.enabled = false;
			}
		}
	}
}
