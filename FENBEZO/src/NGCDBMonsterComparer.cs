using System.Collections.Generic;

public class NGCDBMonsterComparer : IComparer<NGCDBMonster>
{
	public int Compare(NGCDBMonster x, NGCDBMonster y)
	{
		if(x.MONSTER_PK > y.MONSTER_PK) {
			return 1;
		}
		if(x.MONSTER_PK < y.MONSTER_PK) {
			return -1;
		}
		if(x.LEVEL > y.LEVEL) {
			return 1;
		}
		if(x.LEVEL < y.LEVEL) {
			return -1;
		}
		return 0;
	}
}
