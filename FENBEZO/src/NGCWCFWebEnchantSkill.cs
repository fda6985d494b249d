using System;
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultEnchantSkill
{
	public int		ErrorCode			{ get; set; }
	public short	RemainSkillPoint	{ get; set; }
	public int		Enchant				{ get; set; }
}

/// <summary>
/// 스킬 포인트를 써서 스킬을 강화한다. (EnchantSkill)
/// skillLinkID : 직업(1자리) + 스킬 타입(1자리) + 스킬 순서(2자리)
/// </summary>
public class NGCWCFWebEnchantSkill : FLWCFWeb
{
	private int _skillLinkID;

	public NGCWCFWebEnchantSkill(int skillLinkID)
	{
		_skillLinkID = skillLinkID;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("SkillLinkId", _skillLinkID);
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultEnchantSkill resultData = null;
		if (NGCWCFWebResult<NGCWCFWebResultEnchantSkill>.GetData(resultText, ref resultData))
		{
			if (0 == resultData.ErrorCode)
			{
				int skillType = Convert.ToInt32(_skillLinkID.ToString().Substring(1, 1));
				int skillID = Convert.ToInt32(_skillLinkID.ToString().Substring(2, 2));

				BSSkillLink skillLink = null;
				switch ((DefineNGCGamePlay.SKILL_TYPE)skillType)
				{
					case DefineNGCGamePlay.SKILL_TYPE.ACTIVE:
						skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)skillID);
						break;
					case DefineNGCGamePlay.SKILL_TYPE.BUFF:
						skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)skillID);
						break;
					case DefineNGCGamePlay.SKILL_TYPE.PASSIVE:
						skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_PASSIVE_TYPE)skillID);
						break;
				}

				if (skillLink != null)
				{
					skillLink.EnchantLevel = resultData.Enchant;
				}

				NGCCharacterMgr.Instance.SetRemainSkillPoint(resultData.RemainSkillPoint);
				UISkillPanel.root.SetupSkillPoint(resultData.RemainSkillPoint);

				UISkillPanel.root.SetupEnchantSkill(skillType, skillID, resultData.Enchant);
				UISkillPanel.root.PlayEnchantEffect(skillType, skillID);
				UISkillPanel.root.ShowSelSkillInfo();

				UISkillPanel.root.DiasblePopupEnchantSkillPoint();
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(resultData.ErrorCode, this);
			}
			UISkillPanel.root.ReleaseSendEnchantFlag();
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
		}
	}

	protected override void OnFail(string err)
	{
	}
}
