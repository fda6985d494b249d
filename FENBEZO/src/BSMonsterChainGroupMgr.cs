/*
 * Lazily created singleton holding monster chain groups keyed by chain group ID. Adding or
 * removing a monster rebuilds that group's chain right away, and a group is dropped once it has
 * fewer than two members. UpdateChain and ChainCollision walk every stored group.
 */
using System.Collections.Generic;
using UnityEngine;

public class BSMonsterChainGroupMgr
{
	static volatile BSMonsterChainGroupMgr instance = null;

	private BSMonsterChainGroupMgr()
	{

	}

	public static BSMonsterChainGroupMgr Instance
	{
		get
		{
			if ( instance == null )
			{
				instance = new BSMonsterChainGroupMgr();
			}

			return instance;
		}
	}


	public Dictionary<int, BSMonsterChainGroup> m_dicChainGroupList = new Dictionary<int, BSMonsterChainGroup>();


	/// <summary>
	/// IDs of -1 or below are ignored, and so is an object without a monster component or chain
	/// position. A group is created the first time its ID is seen.
	/// </summary>
	public void AddChain( int p_ChainGroupID, int p_MaterialID, GameObject go )
	{
		if ( p_ChainGroupID <= -1
			|| p_MaterialID <= -1 )
		{
			return;
		}

		if ( CheckGameObject( go ) == false )
		{
			return;
		}


		BSMonsterChainGroup chainGroup = null;
		if ( m_dicChainGroupList.ContainsKey( p_ChainGroupID ) )
		{
			chainGroup = m_dicChainGroupList[p_ChainGroupID];
		}
		else
		{
			chainGroup = new BSMonsterChainGroup();
			m_dicChainGroupList.Add( p_ChainGroupID, chainGroup );
		}

		if ( chainGroup != null )
		{
			chainGroup.AddGameObject( go, p_MaterialID );
			chainGroup.MakeChain();
		}
	}

	public void RemvoeChain( int p_ChainGroupID, GameObject go )
	{
		if ( p_ChainGroupID <= -1 )
		{
			return;
		}

		if ( m_dicChainGroupList.ContainsKey( p_ChainGroupID ) )
		{
			BSMonsterChainGroup chainGroup = m_dicChainGroupList[p_ChainGroupID];
			if ( chainGroup != null )
			{
				chainGroup.RemoveGameObejct( go );
				// A group is discarded at one member or fewer: removing one monster from a pair
				// clears and drops the group.
				if ( chainGroup.Size() <= 1 )
				{
					chainGroup.Clear();
					m_dicChainGroupList.Remove( p_ChainGroupID );
				}
				else
				{
					chainGroup.MakeChain();
				}
			}
		}
	}

	public void UpdateChain()
	{
		foreach ( KeyValuePair<int, BSMonsterChainGroup> chainGroup in m_dicChainGroupList )
		{
			chainGroup.Value.UpdateChain();
		}
	}

	public void Clear()
	{
		foreach ( KeyValuePair<int, BSMonsterChainGroup> chainGroup in m_dicChainGroupList )
		{
			chainGroup.Value.Clear();
		}

		m_dicChainGroupList.Clear();
	}


	/// <summary>
	/// Stops at the first group that reports a collision.
	/// </summary>
	public bool ChainCollision()
	{
		bool ret = false;

		foreach ( KeyValuePair<int, BSMonsterChainGroup> chainGroup in m_dicChainGroupList )
		{
			if ( chainGroup.Value.ChainCollision() == true )
			{
				ret = true;
				break;
			}
		}

		return ret;
	}



	/// <summary>
	/// Accepts only objects carrying a monster component whose chain info has a chain position
	/// object.
	/// </summary>
	bool CheckGameObject( GameObject go )
	{
		ComBSMonster bsMonster = go.GetComponent<ComBSMonster>();
		if ( bsMonster == null )
		{
			return false;
		}

		if ( bsMonster.chainInfo.chainPositionGO == null )
		{
			return false;
		}

		return true;
	}
}
