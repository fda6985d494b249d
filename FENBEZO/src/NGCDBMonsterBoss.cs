using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBMonsterBoss : NGCDBMonster
{
	public int NAME_TEXT_ID;
	public string FACE_UI;
	public int HP_LAYER;
	public int SPAWN_NOTICE;
	public int ClearCutSceneType;
	public List<int> conditionASkillList = new List<int>();
	public List<NGCDBMonsterBossState> conditionStateList = new List<NGCDBMonsterBossState>();
}
