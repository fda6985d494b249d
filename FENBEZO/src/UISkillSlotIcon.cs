/*
 * Pairs an icon sprite with one of three slot positions. Serializable lets Unity edit it as a
 * field of a component.
 */
using UnityEngine;
using System;

[Serializable]
public class UISkillSlotIcon
{
//-------------------------------------------------------------------------------------------------
//constant
	public enum SLOT_ICON_TYPE
	{
		NONE  = -1,
		SLOT1 = 0,
		SLOT2 = 1,
		SLOT3 = 2,
	}
//-------------------------------------------------------------------------------------------------
//UI
	public UISprite m_IconImg;
	public SLOT_ICON_TYPE m_IconType = SLOT_ICON_TYPE.NONE;
}
