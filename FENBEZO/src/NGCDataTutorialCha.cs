using System;

[Serializable]
public class NGCDataTutorialCha
{
	public DefineNGCGamePlay.CHARACTER_CLASS chaClass;
	public int level;
	public int attackSpeedVar;
	public int moveSpeedVar;
	public int equipArmorID;
	public int equipWeaponID;
	public DefineNGCGamePlay.SKILL_ACTIVE_TYPE active1;
	public DefineNGCGamePlay.SKILL_ACTIVE_TYPE active2;
	public DefineNGCGamePlay.SKILL_BUFF_TYPE buff;
}
