/*
 * One reward row: each Apply method writes one value to its widget, with a count of 3 shown as "x
 * 3". The item info widget, if assigned, receives the reward's type, ID and amount.
 */
using UnityEngine;

public class UIDefenseIngameRewardElement : MonoBehaviour
{
	public UILabel m_ItemName;
	public UILabel m_ItemCount;
	public UISprite m_ItemIcon;
    public UI_ItemInfo m_ItemInfo;

	public void ApplyItemName(string itemName)
	{
		m_ItemName.text = itemName;
	}
	
	public void ApplyItemCount(int itemCount)
	{
		m_ItemCount.text = string.Format("x {0}", itemCount);
	}
	
	public void ApplyItemIcon(string iconName)
	{
		m_ItemIcon.spriteName = iconName;
	}

    public void ApplyItemInfo(NGCWCFWebRewardTempItemVo itemInfoVo)
    {
        if (m_ItemInfo != null)
        {
            m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon, itemInfoVo.Type, itemInfoVo.ItemID, itemInfoVo.Amount);
        }
    }
}
