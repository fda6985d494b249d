/*
 * Shows one story-mode reward as an icon. The second SetValue reads the reward's item ID into an
 * NGCUIIconData. It then lets setItemIcon replace the icon name for currency and key rewards, and
 * fills item data from the table for ITEM rewards. Finally it hands the data to Icon_Pivot.
 */
using UnityEngine;
using System;
using SolriRel;

public class NGCUIGetItem : MonoBehaviour
{
	public NGCUIIcon_Pivot	Icon_Pivot;
	public UILabel 			labelItemNameVal;
	
	public void SetValue(string imgName, string colorText, int itemNameID, int itemCnt)
	{
		labelItemNameVal.text = colorText + FLLocalizeMgr.Instance.Find(itemNameID);
	}
	
	public void SetValue( NGCInGameStoryModeRewardItem item_ , bool isDrawCnt , DefineNGCGamePlay.MAP_TYPE mapType )
	{
		string itemName = string.Empty;
		int iItemType, itemCnt;
		NGCUIIconData iconData = new NGCUIIconData();
		LinkItemIDToDBData.GetIconInfo( item_.WebDBItemVo.ItemID, out iconData.itemType, out iconData.iconName, out iItemType, out itemCnt);
		
		// Runs after GetIconInfo, so its fixed sprite names override the looked-up one for gold,
		// jewel and key rewards.
		setItemIcon( item_.WebDBItemVo.Type, item_, ref iconData.iconName, ref itemName );
		
		if( item_.WebDBItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.ITEM )
		{
	        NGCItem item = NGCItem.CreateItemFromTable( item_.WebDBItemVo.ItemID );
			iconData.SetData(item);
		}
		// Set after SetData, so the reward's own amount replaces anything SetData put there.
		iconData.amount = item_.WebDBItemVo.Amount;
		labelItemNameVal.gameObject.SetActive( false );
		Icon_Pivot.SetData( iconData );

		// With isDrawCnt false, only the count part of the icon is turned off; the rest stays
		// visible.
		if( isDrawCnt == false )
		{
			Icon_Pivot.Icon.SetActive( NGCAccessIconInfo.IconInfoType.COUNT , false );
		}
	}


	/// <summary>
	/// Maps a reward type to a fixed sprite name and a localized name. ITEM and any unlisted type
	/// leave both refs as they were passed in.
	/// </summary>
	private void setItemIcon( DefineNGCGamePlay.E_REWARD_TYPE type_, NGCInGameStoryModeRewardItem item_, ref string iconName, ref string itemName_ )
	{
			if( type_ == DefineNGCGamePlay.E_REWARD_TYPE.ITEM )
			{
			}
			else if( type_ == DefineNGCGamePlay.E_REWARD_TYPE.GOLD )
		    {
				///<<< 골드...
				iconName = "ETC_GOLD";
				itemName_ = FLLocalizeMgr.Instance.Find( DefineUIImgName.GOLD_Name_Text_ID );
		    }
		    else if( type_ == DefineNGCGamePlay.E_REWARD_TYPE.JEWEL )
		    {
				///<<< 보석...
				iconName = "ETC_JEWEL";
				itemName_ = FLLocalizeMgr.Instance.Find( DefineUIImgName.JEWEL_Name_Text_ID );
		    }
		    else if( type_ == DefineNGCGamePlay.E_REWARD_TYPE.BOSS_KEY )
		    {
				///<<< 보스키...
				iconName = "ETC_BOSS";
				itemName_ = FLLocalizeMgr.Instance.Find( DefineUIImgName.BOSSKEY_Name_Text_ID );
			}
			else if( type_ == DefineNGCGamePlay.E_REWARD_TYPE.SPECIAL_KEY )
			{
				///<<< 특수키...
				iconName = "ETC_SPECIAL";
				itemName_ = FLLocalizeMgr.Instance.Find( DefineUIImgName.SPECIALKEY_Name_Text_ID );
			}
			else
			{
			}

	}
}
