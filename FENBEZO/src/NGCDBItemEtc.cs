/*
 * Holds miscellaneous item data in one shape that can be built from either an enchant stone row or
 * a random box row. It declares no parameterless constructor, so each instance comes from one of
 * those two sources.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBItemEtc
{
	public int ID;
	public DefineNGCGamePlay.ITEM_ETC_TYPE ETC_TYPE;
	public int MAX_COUNT;
	public int LEVEL;
	public int NAME_TEXT_ID;
	public string ICON_TEXT_ID;
	public int GRADE;
	public int REWARD_FAME;

	/// <summary>
	/// Copies ID, MAX_COUNT and both text IDs, and tags the item as an enchant stone; LEVEL, GRADE
	/// and REWARD_FAME stay at zero.
	/// </summary>
	public NGCDBItemEtc(NGCDBItemEnchanStone stone){
		ETC_TYPE = DefineNGCGamePlay.ITEM_ETC_TYPE.ENCHANT_STONE;
		ID = stone.ID;
		MAX_COUNT = stone.MAX_COUNT;
		NAME_TEXT_ID = stone.NAME_TEXT_ID;
		ICON_TEXT_ID = stone.ICON_TEXT_ID;
	}
	/// <summary>
	/// The same copy as the enchant stone constructor, but tagged as a random box.
	/// </summary>
	public NGCDBItemEtc(NGCDBItemRandomBox randomBox){
		ETC_TYPE = DefineNGCGamePlay.ITEM_ETC_TYPE.RANDOM_BOX;
		ID = randomBox.ID;
		MAX_COUNT = randomBox.MAX_COUNT;
		NAME_TEXT_ID = randomBox.NAME_TEXT_ID;
		ICON_TEXT_ID = randomBox.ICON_TEXT_ID;
	}
}
