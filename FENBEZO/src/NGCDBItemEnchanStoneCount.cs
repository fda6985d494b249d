/*
 * Serializable row pairing an enchant stone ID with a COUNT.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBItemEnchanStoneCount
{
	public int ID;
	public int COUNT;
}
