/*
 * Shows one special reward drop with its name, an amount range and an icon. Show(DBRewardSetItem)
 * hands the reward to SetItem, which turns the item id and reward type into icon data and a
 * localized name. SetItem then places a single icon under iconRoot that is reused on later calls.
 * The amount text uses one of two formats, chosen by whether Max is 0.
 */
using UnityEngine;
using SolriRel;

public class UI_DropItemSpecial : MonoBehaviour
{
	public UILabel					labelItemName;
	public UILabel					labelAmount;
	public Transform				iconRoot;
	
	private NGCUIIcon				icon;


	public void Show(DBRewardSetItem item)
	{
		string itemName = string.Empty;
		SetItem(item, out itemName);

		labelItemName.text	= itemName;

		// When Max is 0 a different format is used. Both formats receive Min and Max.
		if (item.Max == 0)
			labelAmount.text	= FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.SpecialDungeon_ItemDrop_Count_OwnPrint, item.Min, item.Max);
		else
			labelAmount.text	= FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.SpecialDungeon_ItemDrop_Count, item.Min, item.Max);

		Show();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	private void SetItem(DBRewardSetItem rewardItem, out string itemName)
	{
		string				iconName	= string.Empty;
		DefineNGCGamePlay.ITEM_TYPE itemType	= DefineNGCGamePlay.ITEM_TYPE.ETC;
		int					textIdx		= -1;
		int					detailIdx	= -1;

		// 타입별 name, icon, textidx
		LinkItemIDToDBData.GetIconInfo(rewardItem.ItemID, (DefineNGCGamePlay.E_REWARD_TYPE)rewardItem.Type, out itemType, out iconName, out textIdx, out detailIdx);

		NGCUIIconData itemData = new NGCUIIconData();
		itemData.iconName	= iconName;
		itemData.isLock		= false;
		itemData.itemType	= itemType;

		// For item rewards, itemData is replaced by one built from the table item, so the icon
		// fields set above only apply to other reward types. The item's name is formatted with its
		// star grade.
		if (rewardItem.Type == (int)DefineNGCGamePlay.E_REWARD_TYPE.ITEM)
		{
			NGCItem item = NGCItem.CreateItemFromTable(rewardItem.ItemID);
			itemData = new NGCUIIconData(item);

			itemName = FLLocalizeMgr.Instance.Find(textIdx, item.StarGrade);
		}
		else
		{
			itemName = FLLocalizeMgr.Instance.Find(textIdx);
		}


		// The icon is created once, then reparented and re-initialised on each later call.
		if (icon == null) // 생성한 Icon이 없을때
		{
			icon = Instantiate(LobbyMgr.root.preUIICon) as NGCUIIcon;
		}
		
		icon.transform.parent				= iconRoot;
		icon.transform.localPosition		= Vector3.zero;
		icon.transform.localScale			= Vector3.one;
		
		icon.SetDepth( DefineNGCGamePlay.ITEM_ICON_DEPTH.ITEM );
		icon.init( itemData, null, false );
		
		// The count overlay is turned off because labelAmount already shows the amount range.
		icon.SetActive(NGCAccessIconInfo.IconInfoType.COUNT, false);
	}
}
