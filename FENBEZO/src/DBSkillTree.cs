/*
 * Serializable skill UI rows. BSDBSkillTree holds six slots, each a link type with a text ID, plus
 * an adventure text ID. BSDBSkillLink describes one link for a character class and skill type,
 * with an order, an icon, title and content texts, and four numbered skill steps. Each step gives
 * a cooldown, a skill ID, a required level, an icon and title and content texts.
 * BSDBChaPassiveSkill is one passive skill entry with its required level, icon and text.
 */
using UnityEngine;

[System.Serializable]
public class BSDBSkillTree
{
    //슬롯 정보
    public DefineGamePlay.SKILL_LINK_TYPE Skill_Link_Type_1;
	public int Skill_Text_ID_1;

    public DefineGamePlay.SKILL_LINK_TYPE Skill_Link_Type_2;
    public int Skill_Text_ID_2;

    public DefineGamePlay.SKILL_LINK_TYPE Skill_Link_Type_3;
    public int Skill_Text_ID_3;

    public DefineGamePlay.SKILL_LINK_TYPE Skill_Link_Type_4;
    public int Skill_Text_ID_4;

    public DefineGamePlay.SKILL_LINK_TYPE Skill_Link_Type_5;
    public int Skill_Text_ID_5;

    public DefineGamePlay.SKILL_LINK_TYPE Skill_Link_Type_6;
    public int Skill_Text_ID_6;

	
    //모험 정보
	public int Adventure_Text_ID;
}


[System.Serializable]
public class BSDBSkillLink
{
	public int SkillLinkID;
	public DefineNGCGamePlay.CHARACTER_CLASS Character_Class;
    public DefineNGCGamePlay.SKILL_TYPE Skill_Type;
	public int Order;
	public string Icon_File_Name;

	public int Text_Tile_ID;
	public int Text_Content_ID;
	
    /// <summary>
    /// The cooldown is kept as a string, unlike the float Skill_CoolTime in BSDBSkill, and it is
    /// not parsed anywhere in this class.
    /// </summary>
    public string Skill_CoolTime_1;
    public int Skill_ID_1;
    public int Need_Level_1;
	public string Skill_Icon_File_Name_1;
	public int Skill_Text_Title_ID_1;
	public int Skill_Text_Content_ID_1;

	public string Skill_CoolTime_2;
    public int Skill_ID_2;
	public int Need_Level_2;
	public string Skill_Icon_File_Name_2;
	public int Skill_Text_Title_ID_2;
	public int Skill_Text_Content_ID_2;

	public string Skill_CoolTime_3;
    public int Skill_ID_3;
	public int Need_Level_3;
	public string Skill_Icon_File_Name_3;
	public int Skill_Text_Title_ID_3;
	public int Skill_Text_Content_ID_3;

	public string Skill_CoolTime_4;
    public int Skill_ID_4;
	public int Need_Level_4;
	public string Skill_Icon_File_Name_4;
	public int Skill_Text_Title_ID_4;
	public int Skill_Text_Content_ID_4;
}

[System.Serializable]
public class BSDBChaPassiveSkill
{
    public int ID;
    public int Skill_ID;
    public int Need_Level;
    public string Skill_Icon_File_Name;
    public int Skill_Text_ID;
}
