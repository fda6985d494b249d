/*
 * Holds flags that turn off a monster's movement, attack or AI gizmo, and a be-attacked type
 * copied from its database row.
 */
using UnityEngine;
using static DefineGamePlay;
using System;

[Serializable]
public class NGCMonDataEtc
{
	public bool		m_IsNotMove;
	public bool		m_IsNotAttack;
	public bool		m_IsNotViewAIGizmo;
}

[Serializable]
public class NGCMonData 
{
	public DefineNGCGamePlay.MON_DATA_BE_ATTACKED_TYPE m_BeAttackedType;  // 상태이상 조건

	public NGCMonData(NGCDBMonster dbMon)
	{
		m_BeAttackedType = dbMon.BE_ATTACKED_TYPE;
	}
}
