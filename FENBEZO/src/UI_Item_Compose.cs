/*
 * Runs a popup that evolves an item by consuming a second item chosen from a scrolling list. Show
 * rejects items already at the star-grade cap or not fully upgraded, then filters the inventory
 * into m_itemList and lays it out four slots per row. BN_Item tracks the single checked material
 * in m_ItemSelect and previews the result: new star, attribute icon, gold cost and fame
 * requirement. BN_Compose repeats the result lookup, checks fame and gold, plays a movie and sends
 * the compose request. m_Item, m_ItemSelect and m_itemList are shared state across these calls,
 * and Show must run before the others.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class UI_Item_Compose : UI_ActionControl_Popup
{
	public UIButton m_bnCompose;
	public UILabel m_laNeedGold;
	public UISprite m_spGetAttributeIco;
	public PsdLayerSpriteFont m_laGetStar;
	
	public Transform trIconParent;
	
	public UILabel m_laResultFame;
	
	/// <summary>
	/// Item being evolved; set by Show.
	/// </summary>
	private NGCItem m_Item;
	/// <summary>
	/// Chosen material. Null means none is selected, and BN_Compose then returns at once.
	/// </summary>
	private NGCItem m_ItemSelect;
	
	/// <summary>
	/// Filled at runtime by init with every slot under the scroll view. BN_Item unchecks these
	/// slots to keep a single selection.
	/// </summary>
	public List<UI_Inven_Slot> m_listSlot = new List<UI_Inven_Slot>();
	/// <summary>
	/// Materials accepted by checkMaterialItem. Rebuilt on each Show and handed whole to every row
	/// in ChangeScrollViewItem.
	/// </summary>
	private List<NGCItem> m_itemList = new List<NGCItem>();
	
	public UI_InfiniteScrollView m_scrollView;
	
	public UIEffectGenerator m_UIEffectGenerator_Main;
	public UIEffectGenerator m_UIEffectGenerator_Select;
	
	public GameObject[] m_objCard;
	public GameObject[] m_objWearing;
	
	public GameObject m_objUnknow;
		
	private NGCUIIcon m_scIconMain;
	private NGCUIIcon m_scIconSelect;
	
	/// <summary>
	/// Makes init run once. Without it each Show would create more icons and append the same slots
	/// to m_listSlot again.
	/// </summary>
	private bool m_bIsInit = false;
	
	void OnEnable()
	{
		m_scrollView.gameObject.SetActive(true);
	}
	
	void OnDisable()
	{
		if((m_scrollView != null))
			m_scrollView.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Row callback given to m_scrollView.Init. The row draws its slots from m_itemList using its
	/// Index and routes slot clicks to BN_Item.
	/// </summary>
	public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
	{
		UI_Inven_Line js_Item = item.GetComponent<UI_Inven_Line>();
		js_Item.Show(item.Index,m_itemList,new UI_Inven_Slot.BN_Func(BN_Item));
	}
	
	/// <summary>
	/// Validates m_Item as an evolve target. m_Item is cast to NGCItemEquip for the lock check
	/// whatever its type. Jinn must be at Max_up_level and weapons or armor at EnchantMax; other
	/// types pass. On failure the dialog's OK closes the popup through BN_Close.
	/// </summary>
	bool checkSeletcItem()
	{
		if(((NGCItemEquip)m_Item).IsLock)
		{
			BSModalDlgMgr.root.ShowDlg("Lock",BSModalDlgMgr.TYPE.OK,BN_Close,null,DefineNGCGamePlay.TEXT_ID_OK,DefineNGCGamePlay.TEXT_ID_Cancel);
			return false;
		}
		
		if(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			if(((NGCItemJinn)m_Item).Level != ((NGCItemJinn)m_Item).Max_up_level)
			{
				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.EvolutionError_EnchantJinn,BSModalDlgMgr.TYPE.OK,BN_Close,null,DefineNGCGamePlay.TEXT_ID_OK,DefineNGCGamePlay.TEXT_ID_Cancel);
				return false;
			}
		}
		else if(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON || m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
		{
			if( ((NGCItemEquip)m_Item).Enchant != NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
			{
				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.EvolutionError_EnchantItem,BSModalDlgMgr.TYPE.OK,BN_Close,null,DefineNGCGamePlay.TEXT_ID_OK,DefineNGCGamePlay.TEXT_ID_Cancel);
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// A material must be a different item (ItemUID) with the same star grade and be fully
	/// upgraded. Weapons and armor must also match Equip_Class. All other types are rejected.
	/// </summary>
	bool checkMaterialItem(NGCItem item)
	{
		if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			if(item.ItemUID != m_Item.ItemUID
			&& m_Item.StarGrade == item.StarGrade
			&& ((NGCItemJinn)item).Level == ((NGCItemJinn)item).Max_up_level)
				return true;
		}
		else if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR || item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
		{
			if(m_Item.ItemUID != item.ItemUID
			&& m_Item.StarGrade == item.StarGrade
			&& ((NGCItemEquip)m_Item).Equip_Class == ((NGCItemEquip)item).Equip_Class
			&& ((NGCItemEquip)item).Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
				return true;
		}
		else
			return false;
		return false;
	}
	
	/// <summary>
	/// Creates both preview icons at fixed positions with depth 400. It also switches every slot,
	/// inactive ones included, to check mode.
	/// </summary>
	void init()
	{
		if(m_bIsInit)
			return;
		
		if(m_scIconMain == null)
		{
			m_scIconMain = LobbyMgr.root.Instantiate_Icon(trIconParent);
			m_scIconMain.transform.localPosition = new Vector3(-267,156);
			
			m_scIconMain.SetDepth(400);
		}
		if(m_scIconSelect == null)
		{
			m_scIconSelect = LobbyMgr.root.Instantiate_Icon(trIconParent);
			m_scIconSelect.transform.localPosition = new Vector3(-267,-12);
			
			m_scIconSelect.SetDepth(400);
		}
		
		UI_Inven_Slot[] slots = m_scrollView.gameObject.GetComponentsInChildren<UI_Inven_Slot>(true);
		for(int i=0; i<slots.Length; ++i)
		{
			m_listSlot.Add(slots[i]);
			slots[i].ShowCheckMode();
		}
		
		m_bIsInit = true;
	}
	
	public void Show(NGCItem selectItem)
	{
		// The star cap check runs before init and shows a dialog without activating the popup.
		if(selectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			if(selectItem.StarGrade >= NGCDataMgr.Instance.DataVar.lobbyInfo.JinnMaxStarGrade)
			{
				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Evolve_Max_StarGrade,BSModalDlgMgr.TYPE.OK,null,null,DefineNGCGamePlay.TEXT_ID_OK,DefineNGCGamePlay.TEXT_ID_Cancel);
				return;
			}
		}
		else
		{
			if(selectItem.StarGrade >= NGCDataMgr.Instance.DataVar.lobbyInfo.EquipmentItemMaxStarGrade)
			{
				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Evolve_Max_StarGrade,BSModalDlgMgr.TYPE.OK,null,null,DefineNGCGamePlay.TEXT_ID_OK,DefineNGCGamePlay.TEXT_ID_Cancel);
				return;
			}
		}
		
		
		init();
		
		NGCCharacterMgr.Instance.ChaInven.OffCheckAllItems();
		
		m_UIEffectGenerator_Main.Generator(m_UIEffectGenerator_Main.effectPivot.transform);
		
		m_spGetAttributeIco.spriteName = string.Empty;
		m_laGetStar.gameObject.SetActive(false);
		
		m_Item = selectItem;
		m_ItemSelect = null;
		
		//Item
		for(int i=0; i<m_objCard.Length; ++i)
			m_objCard[i].SetActive(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN);
		
		for(int i=0; i<m_objWearing.Length; ++i)
			m_objWearing[i].SetActive(m_Item.ItemType != DefineNGCGamePlay.ITEM_TYPE.JINN);
		
		if(!checkSeletcItem())
			return;
		
		m_scIconMain.init(m_Item,null,false);
		
		
		m_scIconSelect.gameObject.SetActive(false);
		// Compose stays disabled until BN_Item selects a material.
		m_bnCompose.isEnabled = false;
		
		NGCItem item;
		
		// Candidates come only from items of m_Item's type; null entries are skipped.
		NGCItem[] items = NGCCharacterMgr.Instance.ChaInven.GetItems(m_Item.ItemType);
				
		m_itemList.Clear();
		
		if(items != null)
		{
			for(int i=0; i<items.Length; ++i)
			{
				item = items[i];
				
				if(item == null)
					continue;
				
				if(checkMaterialItem(item))
					m_itemList.Add(item);
			}
		}
		
		// Rounds up to whole rows of four. For example, 9 materials give 9/4 = 2 rows plus 1 for
		// the remainder, so 3.
		int count = m_itemList.Count / 4;
		if(m_itemList.Count % 4 > 0)
			count++;
		
		m_scrollView.Init(count,ChangeScrollViewItem,null,true);
		
		gameObject.SetActive(true);
		
		m_laNeedGold.text = string.Format("0");
		m_laResultFame.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Destroys both effects before hiding, so a later Show starts without leftover effects.
	/// </summary>
	protected override void Close()
	{
		m_UIEffectGenerator_Main.Destory();
		m_UIEffectGenerator_Select.Destory();
		
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Called by a slot after its check state changes. A checked slot with an item becomes the
	/// selection; anything else clears the preview.
	/// </summary>
	public void BN_Item(UI_Inven_Slot slot)
	{
		if(slot.IsCheck() && slot.Item != null)
		{
			m_ItemSelect = slot.Item;
			
			m_scIconSelect.init(m_ItemSelect,null,false);
			m_scIconSelect.gameObject.SetActive(true);
			
			m_objUnknow.SetActive(true);
			
			//초월 성공 보상
			if(m_ItemSelect.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN
			&& ((NGCItemJinn)m_ItemSelect).SkillOption == ((NGCItemJinn)m_Item).SkillOption)
			{
				m_spGetAttributeIco.spriteName = DefineNGCGamePlay.JINN_ATTRIBUTE_ICON_NAME(((NGCItemJinn)m_ItemSelect).SkillOption);
			}
			else
			{
				m_spGetAttributeIco.spriteName = string.Empty;
			}
			
			m_laGetStar.gameObject.SetActive(true);
			// Preview star is one above the current one, for example 3 shows "4".
			m_laGetStar.text = (m_Item.StarGrade + 1).ToString();
			
			m_bnCompose.isEnabled = true;
			
			// Cost is the sum of both items' ComposeCost. BN_Compose charges the same sum.
			m_laNeedGold.text = DefineNGCGamePlay.ChangeWon(((NGCItemEquip)m_Item).ComposeCost + ((NGCItemEquip)m_ItemSelect).ComposeCost);
			
			
			int ItemID = 0;
			
			// An equal Grade uses RewardSetID1, otherwise RewardSetID2, and only the first entry's
			// ItemID counts. BN_Compose repeats this choice, so both must change together.
			if(m_Item.Grade == m_ItemSelect.Grade)
			{
				DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(((NGCItemEquip)m_Item).RewardSetID1);
				ItemID = rewardSet.Items[0].ItemID;
			}
			else
			{
				DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(((NGCItemEquip)m_Item).RewardSetID2);
				ItemID = rewardSet.Items[0].ItemID;
			}
			
			NGCItem resultItem = NGCItem.CreateItemFromTable(ItemID);
			// The result item is built only to read Equip_Fam. The label turns red when the
			// player's Fame is below it, and white otherwise.
			string GradeColor = (NGCCharacterMgr.Instance.ChaInfo.Fame < ((NGCItemEquip)resultItem).Equip_Fam) ? "[FF0000]" : "[FFFFFF]";
			
			GradeColor += ((NGCItemEquip)resultItem).Equip_Fam.ToString();
			
			m_laResultFame.gameObject.SetActive(true);
			m_laResultFame.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Inventory_Normal_Wear_LimitedFame,GradeColor);
			
			m_UIEffectGenerator_Select.Generator();
		}
		else
		{
			m_UIEffectGenerator_Select.Destory();
			
			m_laResultFame.gameObject.SetActive(false);
			m_scIconSelect.gameObject.SetActive(false);
			
			m_spGetAttributeIco.spriteName = string.Empty;
			m_laGetStar.gameObject.SetActive(false);
			
			m_ItemSelect = null;
			m_bnCompose.isEnabled = false;
			
			m_laNeedGold.text = string.Format("0");
			
			m_objUnknow.SetActive(false);
		}
		
		// Unchecks every other listed item and visible slot, so at most one material stays
		// checked.
		for(int i=0; i<m_itemList.Count; ++i)
		{
			if(m_itemList[i].ItemUID != slot.Item.ItemUID)
				m_itemList[i].IsCheck = false;
		}
		
		for(int i=0; i<m_listSlot.Count; ++i)
		{
			if(m_listSlot[i].Item != null && slot.Item.ItemUID != m_listSlot[i].Item.ItemUID)
				m_listSlot[i].UnCheck();
		}
	}
	
	public void CoroutinePlayMovieReinforce_Compose_Card()
	{
		Handheld.PlayFullScreenMovie("card_develop.mp4",Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);			
	}
	
	public void CoroutinePlayMovieReinforce_Compose_Wearing()
	{
		Handheld.PlayFullScreenMovie("weapon_Armor_develop.mp4",Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);	
	}
	
	/// <summary>
	/// Repeats the preview's result lookup in case anything changed. It stops on too little fame or
	/// gold; CheckEnoughCostAndShowPopup returning false ends the method.
	/// </summary>
	public void BN_Compose()
	{
		if(m_ItemSelect == null)
			return;
			
		int ItemID = 0;
		
		if(m_Item.Grade == m_ItemSelect.Grade)
		{
			DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(((NGCItemEquip)m_Item).RewardSetID1);
			ItemID = rewardSet.Items[0].ItemID;
		}
		else
		{
			DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(((NGCItemEquip)m_Item).RewardSetID2);
			ItemID = rewardSet.Items[0].ItemID;
		}
		
		NGCItem resultItem = NGCItem.CreateItemFromTable(ItemID);
		
		if(NGCCharacterMgr.Instance.ChaInfo.Fame < ((NGCItemEquip)resultItem).Equip_Fam)
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Evolve_Honor_Restriction,BSModalDlgMgr.TYPE.OK,null,null,DefineNGCGamePlay.TEXT_ID_OK,DefineNGCGamePlay.TEXT_ID_Cancel);
			return;
		}
		
		bool _checkGold = DefineNGCGamePlay.CheckEnoughCostAndShowPopup(new Cost(){ NeedCost = ((NGCItemEquip)m_Item).ComposeCost + ((NGCItemEquip)m_ItemSelect).ComposeCost, CostType = DefineNGCGamePlay.CostType.GOLD });
		
		if(!_checkGold)
			return;
				
		m_UIEffectGenerator_Main.Destory();
		m_UIEffectGenerator_Select.Destory();
		
		// Jinn send JINN_COMPOSE with the card movie; every other type sends ITEM_COMPOSE with the
		// weapon/armor movie.
		if(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			CoroutinePlayMovieReinforce_Compose_Card();
			
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemCompose(m_Item,m_ItemSelect),DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.JINN_COMPOSE);
		}
		else
		{
			CoroutinePlayMovieReinforce_Compose_Wearing();
			
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemCompose(m_Item,m_ItemSelect),DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_COMPOSE);
		}
	}
}
