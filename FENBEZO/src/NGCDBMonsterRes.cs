using System;

[Serializable]
public class NGCDBMonsterRes
{
	public DefineGamePlay.MONSTER_TYPE MONSTER_PK;
	public string RES_NAME;
}
