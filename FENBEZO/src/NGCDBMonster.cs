using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBMonster
{
	public int MONSTER_PK;
	public int LEVEL;
	public bool IS_BOSS;
	public int HP;
	public int P_ATTACK;
	public int M_ATTACK;
	public int P_DEFENSE;
	public int M_DEFENSE;
	public int MOVE_SPEED;
	public int ATTACK_SPEED;
	public float D_RANGE;
	public int GAIN_CON;
	public int DAMAGE_FORMULA_TYPE;
	public float SIZE_RATE;
	public int RESPAWN_SIZE;
	public int DIE_MOTION_TYPE;
	public bool SPAWN_OFF;
	public DefineNGCGamePlay.MON_DATA_BE_ATTACKED_TYPE BE_ATTACKED_TYPE;
	public float OB_RADIUS;
	public float KEEP_DISTANCE;
	public float KEEP_DISTANCE_RANGE;
	public float SKILL_GLB_COOL;
	public float CHASE_RADIUS;
	public float CHASE_DIST_TO_REFRESH_POS;
	public float AT_MIN_DISTANCE;
	public float AT_MAX_DISTANCE;
	public float BACK_MV_DISTANCE;
	public int BACK_MV_ANGLE;
	public float BACK_MV_COOL_TIME;
	public int BACK_MV_COOL_PROB;
	public DefineNGCGamePlay.MON_DATA_BACK_MV_COOL_REFRESH_TYPE BACK_MV_COOL_REFRESH_TYPE;
	public float SIDE_MV_MIN;
	public float SIDE_MV_MAX;
	public float SIDE_ST_MIN;
	public float SIDE_ST_MAX;
	public float SIDE_COOL_TIME;
	public float SIDE_COOL_TIME_COLLIDER;
	public float CAUTION_KEEP;
	public bool CHASE_OFF;
	public bool ESCAPE_OFF;
	public bool CAUTION_OFF;
	public int BLOOD_MIN_COUNT;
	public int BLOOD_MAX_COUNT;
	public int MONSTER_BGM_ID;
	public int CHAIN_GROUP;
	public int CHANI_MATERIAL_ID;
	public DefineNGCGamePlay.SHADER_TYPE SHADER_TYPE;
	public int SHADER_ARG_1;
	public bool IS_APPLY_RGB;
	public Color RGB;
	public List<NGCDBMonsterSkill> skillList = new List<NGCDBMonsterSkill>();

	public NGCDBMonster()
	{
	}
	public NGCDBMonster(int MONSTER_PK, int LEVEL)
	{
		this.MONSTER_PK = MONSTER_PK;
		this.LEVEL = LEVEL;
	}
}
