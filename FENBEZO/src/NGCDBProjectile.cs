using UnityEngine;
using System;

[Serializable]
public class NGCDBProjectile
{
	public int m_ProjectileID;
	public GameObject m_testGameObject;
	public DefineNGCGamePlay.ProjectileTargetType m_TargetType;
	public DefineNGCGamePlay.ProjectileShootType m_ShootType;
	public float m_Velocity;
	public float m_Angle;
	public int m_ProjectileEffectID;
	public int m_ExplosionEffectID;
	public float m_EffectHeightOffset;
	public bool m_isDecalEffect;
	public int m_SoundID;
}
