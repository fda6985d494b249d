/*
 * Serializable jinn row with IDs, category, grade, level, equip requirements, stats, armor, type,
 * skill text and experience values. It also holds the maximum level, enchant source and result
 * card IDs, and a dictionary ID.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBItemJinn
{
	public int ID;
	public int NAME_TEXT_ID;
	public string ICON_TEXT_ID;
	public string RES_TEXT_ID;
	public int CATEGORY;
	public int GRADE;
	public int LEVEL;
	public int EQUIP_RES_LEVEL;
	public int EQUIP_RES_FAME;
	public int EQUIP_RES_CLASS;
	public int STR;
	public int DEX;
	public int VITAL;
	public int INT;
	public int PHYSICAL_ARMOR;
	public int MAGICAL_ARMOR;
	public int TYPE;
	public int SKILL_TEXT_ID;
	public int MATERIAL_BASIC_EXP;
	public int MAX_LEVEL;
	public int ENCHANT_RESOURCE_CARD_ID;
	public int ENCHANT_RESULT_CARD_ID;
	public int DIC_ID;
    /// <summary>
    /// Flat attack values are followed by float coefficients for HP, attack and armor.
    /// </summary>
    public int PHYSICAL_ATTACK;
    public int MAGICAL_ATTACK;
    public float HP_COEFFICIENT;
    public float PHYSICAL_ATTACK_COEFFICIENT;
    public float PHYSICAL_ARMOR_COEFFICIENT;
    public float MAGICAL_ATTACK_COEFFICIENT;
    public float MAGICAL_ARMOR_COEFFICIENT;
}
