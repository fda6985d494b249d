/*
 * Two comparers put jinn items in descending order for the level-up list. One ranks by star grade
 * and then experience, and the other by experience and then star grade. Both then fall back to ID
 * descending and finally to creation index ascending, so they return 0 only when all four values
 * match.
 */
using System.Collections;
using System.Collections.Generic;

public class NGCCompare_CardLvUp_Star : IComparer<NGCItem>
{
	public int Compare(NGCItem xSlot, NGCItem ySlot)
	{
		// Both arguments are cast to jinn items, and the cast throws for any other item type.
		NGCItemJinn x = (NGCItemJinn)xSlot;
		NGCItemJinn y = (NGCItemJinn)ySlot;
		
		if(x.StarGrade > y.StarGrade)
			return -1;
		else if(x.StarGrade < y.StarGrade)
			return 1;
		
		if(x.Exp > y.Exp)
			return -1;
		else if(x.Exp < y.Exp)
			return 1;
		
		if(x.ID > y.ID)
			return -1;
		else if(x.ID < y.ID)
			return 1;
		
		// Creation index is the one key that sorts ascending, so the earlier-created item comes
		// first.
		if(x.CreateIndex < y.CreateIndex)
			return -1;
		else if(x.CreateIndex > y.CreateIndex)
			return 1;
		
		return 0;
	}
}

public class NGCCompare_CardLvUp_Exp : IComparer<NGCItem>
{
	public int Compare(NGCItem xSlot, NGCItem ySlot)
	{
		NGCItemJinn x = (NGCItemJinn)xSlot;
		NGCItemJinn y = (NGCItemJinn)ySlot;
		
		if(x.Exp > y.Exp)
			return -1;
		else if(x.Exp < y.Exp)
			return 1;
		
		
		if(x.StarGrade > y.StarGrade)
			return -1;
		else if(x.StarGrade < y.StarGrade)
			return 1;
		
		
		if(x.ID > y.ID)
			return -1;
		else if(x.ID < y.ID)
			return 1;
		
		
		if(x.CreateIndex < y.CreateIndex)
			return -1;
		else if(x.CreateIndex > y.CreateIndex)
			return 1;
		
		
		return 0;
	}
}
