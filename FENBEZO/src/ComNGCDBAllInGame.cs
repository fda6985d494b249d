/*
 * Holds the references used in battle: monsters, boss and AI tables, projectiles, towers, static
 * and dynamic traps, and an effect list. It also holds a sound data prefab.
 */
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/All/InGame")]
public class ComNGCDBAllInGame : MonoBehaviour
{

	/// <summary>
	/// A prefab reference for sound data, kept apart from the table components.
	/// </summary>
	public GameObject soundDataPrefab;
//-----------------------------------------
//インゲーム共通
//-----------------------------------------
	//モンスター
	public ComNGCDBMonster    comNGCDBMonster;		//モンスター情報
	public ComNGCDBMonsterBoss comNGCDBMonsterBoss;	//ボスモンスター情報
	public ComNGCDBMonsterAIAction comNGCDBMonsterAIAction;
	public ComNGCDBMonsterAICon comNGCDBMonsterAICon;

	//エフェクト
//攻撃遠隔エフェクト
	public ComNGCDBProjectile comNGCDBProjectile;

	//タワー
	public ComNGCDBTower comNGCDBTower;

	//静的トラップ
	public ComNGCDBStaticTrap comNGCDBStaticTrap;
	//動的トラップ
	public ComNGCDBDynamicTrap comNGCDBDynamicTrap;

	//エフェクト
	public FLComEffectList oldEffectSystemData;
}
