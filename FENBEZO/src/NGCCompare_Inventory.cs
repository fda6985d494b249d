/*
 * Orders inventory items for display through three IComparer<NGCItem> implementations, for use
 * with a sort such as List.Sort, where a negative result puts x before y. Each one first pins the
 * item whose ID equals LobbyMgr.root.Inventory.FristItemID to the front, unless that shared value
 * is -1. After that they differ in which key leads: star grade, jinn experience, or item type.
 * Ties end on ascending ID or SkillOption and then ascending CreateIndex, so only identical keys
 * compare equal. The comparers hold no state and only read that one external field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Sorts by star grade, highest first, then groups item types, then falls back to ascending ID and
/// CreateIndex.
/// </summary>
public class NGCCompare_Inven_Item_Star : IComparer<NGCItem>
{
	public NGCCompare_Inven_Item_Star()
	{
	}

	public int Compare(NGCItem x, NGCItem y)
	{
		// The pin only decides when exactly one side has the pinned ID. If both or neither have
		// it, the later keys decide.
		if(LobbyMgr.root.Inventory.FristItemID != -1)
		{
			if(x.ID == LobbyMgr.root.Inventory.FristItemID && y.ID != LobbyMgr.root.Inventory.FristItemID)
				return -1;
			else if(x.ID != LobbyMgr.root.Inventory.FristItemID && y.ID == LobbyMgr.root.Inventory.FristItemID)
				return 1;
		}
		
		// Star grade leads here. A 5-star GEM sorts before a 4-star FAME_MEDAL, which is the
		// reverse of the type comparer.
		if(x.StarGrade > y.StarGrade)
			return -1;
		else if(x.StarGrade < y.StarGrade)
			return 1;
		
		// Type buckets in fixed order: FAME_MEDAL, ENCHAN_STONE, GEM, STONE_PIECE, then every
		// other type. If both items share a bucket, no branch fires and the chain falls through to
		// ID.
		if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL)
			return 1;
		else if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE)
			return 1;
		else if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.GEM)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.GEM && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM)
			return 1;
		else if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE)
			return 1;
		else if(x.ID < y.ID)
			return -1;
		else if(x.ID > y.ID)
			return 1;
		else if(x.CreateIndex < y.CreateIndex)
			return -1;
		else if(x.CreateIndex > y.CreateIndex)
			return 1;
		return 0;
	}
}

/// <summary>
/// Ranks jinn by experience, then star grade, TotalPoint and Grade, all highest first. It then uses
/// SkillOption and CreateIndex, both lowest first.
/// </summary>
public class NGCCompare_Inven_Jinn_Exp : IComparer<NGCItem>
{
	public NGCCompare_Inven_Jinn_Exp()
	{
	}
		
	public int Compare(NGCItem tx, NGCItem ty)
	{
		if(LobbyMgr.root.Inventory.FristItemID != -1)
		{
			if(tx.ID == LobbyMgr.root.Inventory.FristItemID && ty.ID != LobbyMgr.root.Inventory.FristItemID)
				return -1;
			else if(tx.ID != LobbyMgr.root.Inventory.FristItemID && ty.ID == LobbyMgr.root.Inventory.FristItemID)
				return 1;
		}
		
		// The casts come after the pin check, so any non-pinned pair must both be NGCItemJinn or
		// the cast throws InvalidCastException. This comparer suits jinn-only lists.
		NGCItemJinn x = (NGCItemJinn)tx;
		NGCItemJinn y = (NGCItemJinn)ty;
		
		if(x.Exp > y.Exp)
			return -1;
		else if(x.Exp < y.Exp)
			return 1;
		
		if(x.StarGrade > y.StarGrade)
			return -1;
		else if(x.StarGrade < y.StarGrade)
			return 1;
		
		if(x.TotalPoint > y.TotalPoint)
			return -1;
		else if(x.TotalPoint < y.TotalPoint)
			return 1;
		
		if(x.Exp > y.Exp)
			return -1;
		else if(x.Exp < y.Exp)
			return 1;
		
		if(x.Grade > y.Grade)
			return -1;
		else if(x.Grade < y.Grade)
			return 1;
		
		// SkillOption runs ascending, unlike the descending keys above it.
		if(x.SkillOption < y.SkillOption)
			return -1;
		else if(x.SkillOption > y.SkillOption)
			return 1;
		else if(x.CreateIndex < y.CreateIndex)
			return -1;
		else if(x.CreateIndex > y.CreateIndex)
			return 1;
		return 0;
	}
}

/// <summary>
/// Groups by type first, then star grade highest first, then ascending ID and CreateIndex. A 4-star
/// FAME_MEDAL sorts before a 5-star GEM.
/// </summary>
public class NGCCompare_Inven_Item_Type : IComparer<NGCItem>
{
	public NGCCompare_Inven_Item_Type()
	{
	}

	public int Compare(NGCItem x, NGCItem y)
	{
		if(LobbyMgr.root.Inventory.FristItemID != -1)
		{
			if(x.ID == LobbyMgr.root.Inventory.FristItemID && y.ID != LobbyMgr.root.Inventory.FristItemID)
				return -1;
			else if(x.ID != LobbyMgr.root.Inventory.FristItemID && y.ID == LobbyMgr.root.Inventory.FristItemID)
				return 1;
		}
		
		if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL)
			return 1;

		else if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE)
			return 1;

		else if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.GEM)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.GEM && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM)
			return 1;

		else if(x.ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE && y.ItemType != DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE)
			return -1;
		else if(x.ItemType != DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE && y.ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE)
			return 1;
		
		// This is reached only when both items fall in the same type bucket.
		if(x.StarGrade > y.StarGrade)
			return -1;
		else if(x.StarGrade < y.StarGrade)
			return 1;		
		else if(x.ID < y.ID)
			return -1;
		else if(x.ID > y.ID)
			return 1;
		else if(x.CreateIndex < y.CreateIndex)
			return -1;
		else if(x.CreateIndex > y.CreateIndex)
			return 1;	
		return 0;
	}
}
