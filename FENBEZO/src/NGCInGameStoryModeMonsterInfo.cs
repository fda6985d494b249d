/*
 * Pairs a spawn element with the reward item it may drop and a drop position; the item stays null
 * until SetItem assigns item and position together.
 */
using UnityEngine;
using static DefineNGCGamePlay;

public class NGCInGameStoryModeMonsterInfo
{
	private	BSComSpawnElement	m_SpawnElem;
	private NGCInGameStoryModeRewardItem	m_Item;
	private int	m_DropItemPos;

	public NGCInGameStoryModeMonsterInfo(BSComSpawnElement spawnElem)
	{
		m_SpawnElem = spawnElem;
		m_Item = null;
	}
	
	public BSComSpawnElement SpawnElem
	{
		get	{	return	m_SpawnElem;	}
	}

	public NGCInGameStoryModeRewardItem Item
	{
		get	{	return	m_Item;	}
	}
	
	public int DropItemPos
	{
		get	{	return	m_DropItemPos;	}
	}

	public void SetItem(NGCInGameStoryModeRewardItem item, int dropItemPos)
	{
		m_Item = item;
		m_DropItemPos = dropItemPos;
	}
}
