/*
 * Serializable buff record: type, levels, apply type, duration, repeat count, a same-level flag,
 * an effect ID and five float effect parameters, all as public fields.
 */
using UnityEngine;

[System.Serializable]
public class BSDBBuffInfo
{
	public int ID;

    public DefineGamePlay.SKILL_BUFF_TYPE Type;
	public int Effect_Type_Level;
	public int Level;
	public DefineGamePlay.SKILL_BUFF_APPLY_TYPE Apply_Type;
	public float Time;
	public int Repeat_Count;
	public bool Is_Renw_For_Same_Level;	
	public int Effect_ID;
	public float Efffect_Para1;
	public float Efffect_Para2;
	public float Efffect_Para3;
	public float Efffect_Para4;
	public float Efffect_Para5;
	public int Effect_General;
	public int Effect_Huge;	
}
