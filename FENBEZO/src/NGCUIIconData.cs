/*
 * Flattens an NGCItem into the plain fields an item icon needs, or copies them from another
 * NGCUIIconData. Type-specific fields are filled only for the item types that SetData(NGCItem)
 * handles.
 */
using UnityEngine;

public class NGCUIIconData 
{
	
	public string iconName;
	public int grade;
	public int starGrade;
	public int amount;
	public int Enchant;
	public bool isLock;
	public int skillOption;
	public int classType;
    public int jinnLevel;
	public DefineNGCGamePlay.ITEM_TYPE itemType;
	public bool isMax;

	public NGCUIIconData()
	{
		
	}
	
	public NGCUIIconData(NGCItem item)
	{
		SetData(item);
	}
	
	/// <summary>
	/// Copies all eleven fields, so both objects hold equal values afterward.
	/// </summary>
	public void SetData(NGCUIIconData icon)
	{
		iconName = icon.iconName;
		grade = icon.grade;
		starGrade = icon.starGrade;
		amount = icon.amount;
		Enchant = icon.Enchant;
		isLock = icon.isLock;
		skillOption = icon.skillOption;
		classType = icon.classType;
        jinnLevel = icon.jinnLevel;
		itemType = icon.itemType;
		isMax = icon.isMax;
	}
	
	
	public void SetData(NGCItem item)
	{
		iconName = item.IconSpriteName_S;
        // Turns the item grade into a zero-based index and clamps it at 0: Grade 1 and Grade 0
        // both give 0, and Grade 2 gives 1.
        grade = item.Grade - 1;
		if( 0 > grade )
		{
			grade = 0;
		}
		starGrade = item.StarGrade;
		amount = item.TakeCount;
		itemType = item.ItemType;
		
		// Each branch casts to the subclass that matches ItemType, and the cast throws
		// InvalidCastException if the two disagree. When an instance is reused, any field a branch
		// does not set keeps its earlier value.
		if(DefineNGCGamePlay.ITEM_TYPE.ARMOR == itemType)
		{
			NGCItemArmor equipItem = (NGCItemArmor)item;
			Enchant = equipItem.Enchant;
			isLock = equipItem.IsLock;
			classType = equipItem.Equip_Class;
			isMax = false;
			// isMax is true only when Enchant equals EnchantMax exactly.
			if(equipItem.Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
			{
				isMax = true;
			}
		}
		else if(DefineNGCGamePlay.ITEM_TYPE.WEAPON == itemType)
		{
			NGCItemWeapon equipItem = (NGCItemWeapon)item;
			Enchant = equipItem.Enchant;
			isLock = equipItem.IsLock;
			classType = equipItem.Equip_Class;
			isMax = false;
			if(equipItem.Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
			{
				
				isMax = true;
			}
		}
		else if(DefineNGCGamePlay.ITEM_TYPE.JINN == itemType)
		{
			NGCItemJinn equipItem = (NGCItemJinn)item;
			skillOption = equipItem.SkillOption;
            jinnLevel = equipItem.Level;
            isLock = equipItem.IsLock;
			isMax = false;
            // A Jinn item counts as maxed when its Level has reached Max_up_level.
            if (equipItem.Level == equipItem.Max_up_level)
			{
				isMax = true;
			}
		}
		else if(DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL == itemType)
		{
			NGCItemSummon scroll = (NGCItemSummon)item;
			classType = scroll.ClassType;
		}
	}

}
