/*
 * Serializable holder for one scene object that marks a chain position.
 */
using UnityEngine;

[System.Serializable]
public class BSChainInfo 
{
	public GameObject chainPositionGO;
}
