/*
 * Shows one equipped item as an icon inside a profile slot. The icon is built from the lobby's
 * prefab on first use and reused afterwards, and a null item hides the slot. Pressing the icon
 * asks UI_ChaInfo.root to open that item's detail window.
 */
using UnityEngine;
using SolriRel;

public class UI_ChaInfo_WearItem : MonoBehaviour
{
	public int depth;
	NGCUIIcon icon;
	public NGCUIIcon Icon
	{
		get
		{
			return icon;
		}
	}
	
	public void SetData(NGCItem item)
	{
		if(item == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		if(icon == null && LobbyMgr.root != null
		&& LobbyMgr.root.preUIICon != null)
		{
			icon = GameObject.Instantiate(LobbyMgr.root.preUIICon) as NGCUIIcon;
			icon.transform.parent = transform;
			icon.transform.localPosition = Vector3.zero;
			icon.transform.localScale = Vector3.one;
		}
		
		if(icon != null)
		{
			icon.init(item, ShowInfoWindow, false);
			icon.SetDepth(depth);
		}
		
		gameObject.SetActive(true);
	}
	
	public void ShowInfoWindow(object arg)
	{
		UI_ChaInfo.root.ShowInfoWindow(icon.ItemData);
	}
}
