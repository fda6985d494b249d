/*
 * Holds the tables shared outside battle: every item kind, options, characters, data variables,
 * maps, enchant stone counts and error codes. Each is an Inspector-assigned reference, and any
 * reference left unassigned stays null.
 */
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/All/Common")]
public class ComNGCDBAllCommon : MonoBehaviour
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

	//-----------------------------------------
//キャラクター
//-----------------------------------------
	//キャラクター情報
	public ComNGCDBCharacter comNGCDBCharacter;

	//データ管理
	public ComNGCDataVariable	comNGCDataVariable;

	//マップ
	public ComDBMap comDBMap;

	//エンチャント書
	public ComNGCDBItemEnchanStoneCount comNGCDBEnchanStoneCount;

	//エラーコード
	public FLComDBErrorCode				comNGCDBErrorCode;
}
