/*
 * Holds one skill entry of a BSSkillLink: its IDs, level, learnt flag, unlock level, text IDs and
 * icon. All are fixed at construction except IsLearn. Initialize parses a comma-separated string
 * into a cooldown list. GetCoolTime and GetLastCoolTime then scale a stored cooldown by a
 * reduction rate taken from the PVP game state or, outside PVP, from the main character's status.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BSSkillLinkItem
{
    // 分隔符
    private const char SPLIT = ',';
    //BScript
    private BSSkillLink skillLink;
	private int	skillID;
    private BSSkill bsSkill;	
    // 技能等级
	private byte level;
	private bool isLearn;
    //开放技能等级
	private int needLevel;
	//技能名称
	private int textTitleID;
	//技能描述
	private int textContentID;
	// 图标名称
	private string iconName;
    // 技能冷却时间 
    private List<int> coolTimeList = new List<int>();

    public BSSkillLinkItem(BSSkillLink skillLink, int skillID, BSSkill bsSkill, byte level, bool isLearn, int needLevel, int textTitleID
		,int textContentID, string iconName)
	{		
		this.skillLink = skillLink;
		this.skillID = skillID;
        this.bsSkill = bsSkill;
		this.level = level;
		this.isLearn = isLearn;
		this.needLevel = needLevel;
		this.textTitleID = textTitleID;
		this.textContentID = textContentID;
		this.iconName = iconName;
	}	

	public BSSkillLink SkillLink
	{
		get { return skillLink; }
	}
	
	public int SkillID
	{
		get { return skillID; }
	}	

    public BSSkill Skill
    {
        get { return bsSkill; }
    }

	public byte Level
	{
		get { return level; }
	}
	
	public bool IsLearn
	{
		get { return isLearn; }
		set { isLearn = value; }
	}
	
	public int NeedLevel
	{
		get { return needLevel; }
	}
	
	public int TextTitleID
	{
		get { return textTitleID; }
	}
	
	public int TextContentID
	{
		get { return textContentID; }
	}
	
	public bool IsHaveCoolTime
	{
		get { return coolTimeList.Count > 0; }
	}

	public string IconName
	{
		get { return iconName; }
	}

    /// <summary>
    /// Must be called after construction before IsHaveCoolTime or the cooldown getters see any
    /// values; false means the string could not be parsed.
    /// </summary>
    public bool Initialize(string strCoolTime)
    {
        if (!SetCoolTime(strCoolTime))
        {
            return false;
        }
        return true;
    }	

    private bool SetCoolTime(string strCoolTime)
    {
        if (string.IsNullOrEmpty(strCoolTime))
        {
            return true;
        }
        // The format is a count followed by that many integers: "3,1000,2000,3000" gives [1000,
        // 2000, 3000]. A single field such as "5" adds nothing and still succeeds, and fields past
        // the count are ignored.
        string[] coolTimeGroup = strCoolTime.Split(SPLIT);
        if (coolTimeGroup.Length <= 1)
        {
            return true;
        }

        int count = 0;
        if (!int.TryParse(coolTimeGroup[0], out count))
        {
            return false;
        }
        
        int coolTime = 0;
        // The count must not exceed the number of values after it, since the loop indexes
        // coolTimeGroup[count] directly; a value that fails to parse returns false but leaves the
        // earlier values in the list.
        for (int i = 1; i <= count; i++)
        {
            if (int.TryParse(coolTimeGroup[i], out coolTime))
            {
                coolTimeList.Add(coolTime);
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A pos at or beyond the list length yields 0 in both modes, and the int cast truncates the
    /// scaled value.
    /// </summary>
    public int GetCoolTime(int pos)
    {
        if(DefineNGCGamePlay.IS_PVP())
        {
            if(pos < coolTimeList.Count)
            {
                return (int)(coolTimeList[pos] * (1.0f - NGCPvPMgr.Instance.InGame.StatusDescCoolTime));
            }
            return 0;
        }
        else
        {
            NGCStatus result = NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT);
            float dec = result.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER);
            // Outside PVP the reduction is capped at the character's LimitDecreaseSkillCoolTime
            // read on a 10000 scale: a rate of 0.3 with a limit of 2000 becomes 0.2, so a 5000
            // cooldown becomes 4000. The PVP branch applies no cap.
            dec = Mathf.Min(dec, NGCCharacterMgr.Instance.ChaInfo.DBCharacter.LimitDecreaseSkillCoolTime / 10000.0f);
            if (pos < coolTimeList.Count)
            {
                return (int)(coolTimeList[pos] * (1.0f - dec));
            }
            return 0;
        }
    }

    /// <summary>
    /// Uses the last parsed cooldown with the same reductions and no bounds check, so the list must
    /// be non-empty, as IsHaveCoolTime reports.
    /// </summary>
    public int GetLastCoolTime()
    {
        if(DefineNGCGamePlay.IS_PVP())
        {
            return (int)(coolTimeList[coolTimeList.Count - 1] * (1.0f - NGCPvPMgr.Instance.InGame.StatusDescCoolTime));
        }
        else
        {
            NGCStatus result = NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT);
            float dec = result.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER);
            dec = Mathf.Min(dec, NGCCharacterMgr.Instance.ChaInfo.DBCharacter.LimitDecreaseSkillCoolTime / 10000.0f);
            return (int)(coolTimeList[coolTimeList.Count - 1] * (1.0f - dec));
        }
    }
}
