/*
 * Plain holder whose public fields carry a level, equipped armor and weapon, a character row, a
 * class, two active skill choices and one buff skill choice.
 */
using UnityEngine;

public class NGCChaTutorialSaveData
{
	// 레벨
	public int 							m_Level;

	// 장착 아이템
	public NGCItemArmor					m_EquipArmor;
	public NGCItemWeapon				m_EquipWeapon;

	// DB정보
	public DBCharacter					m_DBCharacter;

	// 직업
	public DefineNGCGamePlay.CHARACTER_CLASS				m_Class;
	
	public DefineNGCGamePlay.SKILL_ACTIVE_TYPE				m_Active1;
	public DefineNGCGamePlay.SKILL_ACTIVE_TYPE				m_Active2;
	public DefineNGCGamePlay.SKILL_BUFF_TYPE				m_Buff;
}
