/*
 * Serializable per-skill record with timing, animation, attack range and area, auto-turn search,
 * allowed-key, buff and projectile settings. It refers to status, animation, info, curve, effect,
 * buff and projectile records by integer ID fields, not by object references.
 */
using UnityEngine;

[System.Serializable]
public class BSDBSkill
{
	public int ID;
	public float Skill_CoolTime;
	public float Skill_DelayTime;
	public int Status_ID;
	public int Animation_ID;
	public int Skill_Info_ID;
	public float Skill_Default_Attk_Rate;
	public float Skill_Function_Rate;
	public float Buff_Power_Rate;
	public float Buff_Time_Rate;
	public float Buff_Repeat_Rate;
	public int AniCurve_ID;
	public bool AniCurve_State_End;
    public DefineNGCGamePlay.SKILL_ATTACK_TYPE Attack_Type;
    public DefineGamePlay.SKILL_APPLY_TYPE Apply_Type;
	public float Attk_Power_Rate;
	/// <summary>
	/// Minimum and maximum attack distance are separate fields, and nothing in this class checks
	/// that the minimum stays below the maximum.
	/// </summary>
	public float Attk_Min_Dist;
	public float Attk_Max_Dist;
    public float Attk_Area_Radius;
    public float Attk_Area_Angle;
	public int Effect_ID;
	public int Effect_Damage_Main;
	public int Effect_Damage_Sub;
	public bool Have_Multi_Attk_Motion;
	public bool AutoTurnOnOff;
	public int AutoTurnSearchAngle1;
	public int AutoTurnSearchRadius1;
	public int AutoTurnSearchRadius2;
	/// <summary>
	/// Typed as a bit-mask enum, so one value can combine several allowed-key flags.
	/// </summary>
	public DefineGamePlay.SKILL_ALLOW_KEY_BIT_MASK Allow_Key;
	public float Allow_Key_Move_Speed;
	public bool Default_Move_Speed_Control;
	public int Sound_ID_In_Animation;
	public int Is_Keep_Animation;
	public bool Apply_Stiff;
	public bool Pass_Enemy;
	public int Buff_Effect_ID;
	public bool Buff_Apply_Is_Self;
	public bool Buff_Apply_Is_Now;
	public int Projectile_ID;
	public DefineGamePlay.SKILL_PROJECTILE_APPLY_TYPE Projectile_Apply_Type;
}
