/*
 * Lists the drop rewards of a special map. Show fetches the reward set, hides surplus rows, clones
 * the first row to add missing ones and fills each row. Scrolling is turned on only past four
 * rewards, and objView is shown and hidden together with this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpecialModeDropItemInfo : MonoBehaviour {
	public	List<UI_DropItemSpecial>		listDropItem;
	public	UILabel							labelDesc;
	public	GameObject						objView;
	public	UIScrollView					scrollView;
	NGCSpecialMap							map;
	DBRewardSetItem[]						dropItems;
	
	
	void AddItem() {
		// The first row is the template for clones, so the list needs at least one entry.
		UI_DropItemSpecial item	= Object.Instantiate(listDropItem[0]) as UI_DropItemSpecial;
		item.transform.parent			= listDropItem[0].transform.parent;
		item.transform.localScale		= Vector3.one;
		// Rows stack 80 units apart starting at y 174. For example, with two rows present the new
		// third row goes to y 14.
		int y = 174 - (listDropItem.Count * 80);
		item.transform.localPosition	= new Vector3(listDropItem[0].transform.localPosition.x, y, 0f);
		listDropItem.Add(item);
	}
	void SetAutoPos() {
	}
	void setData(NGCSpecialMap map_) {
		map					= map_;
		map.GetDropRewardSet(out dropItems);
	}
	public void Show(NGCSpecialMap map_) {
		setData(map_);
		// Rows beyond the number of rewards are hidden.
		for (int i = 0; i < listDropItem.Count; i++)
			if (i >= dropItems.Length) listDropItem[i].gameObject.SetActive(false);
		while (listDropItem.Count < dropItems.Length) AddItem();
		for (int i = 0; i < dropItems.Length; i++) {
			listDropItem[i].Show(dropItems[i]);
		}
		
		// Four or fewer rewards leave the scroll view disabled.
		scrollView.enabled					= (dropItems.Length > 4) ? true : false;
		gameObject.SetActive(true);
		SetAutoPos();
	}
	
	void OnEnable() {
		if(objView.activeInHierarchy==false)
			objView.SetActive(true);
	}
	void OnDisable() {
		if(objView!=null)
			objView.SetActive(false);
	}
}
