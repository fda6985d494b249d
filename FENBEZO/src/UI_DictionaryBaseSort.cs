/*
 * Dictionary entity whose button opens the sort drop-down, and whose reset resets it, in both
 * cases only when the drop-down is assigned.
 */
using UnityEngine;

public class UI_DictionaryBaseSort : UI_BaseEntity {
	public DropDownListMgr dropDownListMgr;

	public override void init() {
		base.init();

		Tag = "UI_DictionaryBaseSort";
	}
	
	public void BN_DropDownList() {
		if (null != dropDownListMgr) {
			dropDownListMgr.Open();
		}
	}
	
	public override void reset() {
		if (null != dropDownListMgr) {
			dropDownListMgr.Reset();
		}
	}
}
