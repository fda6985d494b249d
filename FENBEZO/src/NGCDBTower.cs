using System;

[Serializable]
public class NGCDBTower
{
	public int m_TowerID;
	public DefineNGCGamePlay.TowerType m_TowerType;
	public int m_SkillID;
	public float m_AttackRange;
	public int m_ReadyEffectID;
	public float m_MinDelayTime;
	public float m_MaxDelayTime;
	public float m_DamagePercent;
}
