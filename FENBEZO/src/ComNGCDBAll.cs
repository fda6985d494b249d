/*
 * Gathers references to the game's master-data table components in one component, set in the Unity
 * Inspector, so other code can reach items, options, maps, characters, monsters and their AI, data
 * variables, sounds, projectiles, towers, traps and enchant stone counts through a single object.
 * Its fields overlap with those of ComNGCDBAllCommon and ComNGCDBAllInGame, but it has no error
 * code table, sound data prefab or effect list. Nothing is loaded or checked here, so any field
 * left unassigned in the Inspector stays null.
 */
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/All")]
public class ComNGCDBAll : MonoBehaviour
{
	//-----------------------------------------
//アイテム
//-----------------------------------------
	//防具
	public ComNGCDBItemArmor comNGCDBArmor;
	//武器
	public ComNGCDBItemWeapon comNGCDBWeapon;
	//精霊
	public ComNGCDBItemJinn comNGCDBJinn;
	//素材
	public ComNGCDBItemStuff comNGCDBStuff;
	//召喚
	public ComNGCDBItemSummon comNGCDBItemSummon;
	//ETC
	public ComNGCDBItemEtc comNGCDBItemEtc;
	//オプション
	public ComNGCDBOption comNGCDBOption;
	//マップ
	public ComDBMap comDBMap;

	//-----------------------------------------
//キャラクター
//-----------------------------------------
	//キャラクター情報
	public ComNGCDBCharacter comNGCDBCharacter;

	//-----------------------------------------
//インゲーム共通
//-----------------------------------------
	//モンスター
	public ComNGCDBMonster    comNGCDBMonster;		//モンスター情報
	public ComNGCDBMonsterBoss comNGCDBMonsterBoss;	//ボスモンスター情報
	/// <summary>
	/// Monster AI tables sit next to the monster and boss rows, and they are assigned in the same
	/// way.
	/// </summary>
	public ComNGCDBMonsterAICon comNGCDBMonsterAICon;
	public ComNGCDBMonsterAIAction comNGCDBMonsterAIAction;

	//データ管理
	public ComNGCDataVariable	comNGCDataVariable;

	//効果音
	public ComDBSoundTypeData	comDBSoundTypeData;
	/// <summary>
	/// Two sound tables, one for type data and one for sound data, are held side by side.
	/// </summary>
	public ComDBSoundData	comDBSoundData;

	//-----------------------------------------
//戦闘エフェクト
//-----------------------------------------
//攻撃遠隔エフェクト
 	public ComNGCDBProjectile comNGCDBProjectile;

	//-----------------------------------------
//戦闘Obj
//-----------------------------------------
	//タワー
	public ComNGCDBTower comNGCDBTower;

	//-----------------------------------------
//トラップ
//-----------------------------------------
	//静的トラップ
	public ComNGCDBStaticTrap comNGCDBStaticTrap;
	//動的トラップ
	public ComNGCDBDynamicTrap comNGCDBDynamicTrap;

	//エンチャント書
	public ComNGCDBItemEnchanStoneCount comNGCDBEnchanStoneCount;
}
