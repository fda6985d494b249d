using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataLobbyInfo
{
	public int UserCharacterLvMax;
	public int UserCharacterName_Min;
	public int UserCharacterName_Max;
	public int UserCharacterComment_Min;
	public int UserCharacterComment_Max;
	public Cost UserCharacterNameChangeCost;
	public int InventoryCntMax;
	public int SummonInventoryCntMax;
	public int EnchantMax;
	public int EnchantOpportunity;
	public Cost EnchantOpportunity_Cost;
	public int EquipmentItemMaxStarGrade;
	public int JinnMaxStarGrade;
	public int JinnPvPMinStarGrade;
	public float JinnAddExpModulus;
	public int Select_Summon_Max;
	public int Summon_TrustMaxCnt;
	public float FriendJinnUseCoolTime;
	public int StroyMap_AutoStart_Max_Minute;
	public int specialMapOpenCnt;
	public List<int> firstOpenMapList = new List<int>();
	public float mainLobbyAniCoolTime;
	public int CreditStartTextID;
	public int Guild_Make_Level;
	public Cost Guild_Make_Cost;
	public Cost Guild_NameChange_Cost;
	public Cost Guild_SimbolChange_Cost;
	public Cost Guild_Buff_Cost;
	public int Guild_Buff_AddTime;
	public int Guild_NameLength_Min;
	public int Guild_NameLength_Max;
	public int Guild_CommentLength_Min;
	public int Guild_CommentLength_Max;
	public int Guild_NoticeLength_Max;
	public float Item_TP_Coefficient_PA;
	public float Item_TP_Coefficient_MA;
	public float Item_TP_Coefficient_PD;
	public float Item_TP_Coefficient_MD;
	public float Item_TP_Coefficient_HP;
}
