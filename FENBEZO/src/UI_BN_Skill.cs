using UnityEngine;

/// <summary>
/// 스킬 버튼 (UI_PageSkill): 스킬 종류의 아이콘과 배우지 않은 스킬의 잠금을 보여준다.
/// 선택 팝업의 버튼 (isSelectButton) 은 누르면 선택 표시를 하고 그 스킬로 바꾼다.
/// </summary>
public class UI_BN_Skill : MonoBehaviour
{
	public UISprite spIcon;
	public GameObject objLock;
	public GameObject objSelect;
	public bool isSelectButton = false;

	private bool isBuff = false;
	private DefineNGCGamePlay.SKILL_ACTIVE_TYPE activeType = DefineNGCGamePlay.SKILL_ACTIVE_TYPE.END;
	private DefineNGCGamePlay.SKILL_BUFF_TYPE buffType = DefineNGCGamePlay.SKILL_BUFF_TYPE.END;
	private bool isLearn = false;

	public void SetSkillType(DefineNGCGamePlay.SKILL_ACTIVE_TYPE type_)
	{
		isBuff = false;
		activeType = type_;
		SetLink(NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink(type_));
	}

	public void SetSkillType(DefineNGCGamePlay.SKILL_BUFF_TYPE type_)
	{
		isBuff = true;
		buffType = type_;
		SetLink(NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink(type_));
	}

	public void Off_Select()
	{
		if (objSelect != null)
			objSelect.SetActive(false);
	}

	private void SetLink(BSSkillLink link_)
	{
		isLearn = (link_ != null && link_.IsLearn());

		if (spIcon != null && link_ != null)
			spIcon.spriteName = link_.DBSkillLink.Icon_File_Name;
		if (objLock != null)
			objLock.SetActive(!isLearn);
	}

	void OnClick()
	{
		if (!isSelectButton || !isLearn || UI_PageSkill.root == null)
			return;

		if (objSelect != null)
			objSelect.SetActive(true);

		if (isBuff)
			UI_PageSkill.root.Change_BUFF(buffType);
		else
			UI_PageSkill.root.Change_Active(activeType);
	}
}
