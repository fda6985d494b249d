/*
 * Shows a summon item's slot and a localized description chosen by its summon type, and opens the
 * matching summon board panel. When the board is not loaded yet, BN_Show_Summon_Board loads its
 * prefab, and LoadCompleteSummonBoard calls it again once loading ends.
 */
using UnityEngine;
using System;
using SolriRel;
using D = DefineNGCGamePlay;

public class UI_Item_Info_Summon : MonoBehaviour {

	NGCItemSummon m_Item;
  	public UI_Inven_Slot m_scSlot;
  	public UILabel m_laExplain;
   
  	public void Show(NGCItemSummon item){
      
		m_Item = item;     

	  	m_scSlot.Show(m_Item);
      
	  	DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(m_Item.RewardSetID);
      
      	// PRIVATE items split further: a one-time item with fewer than two reward entries is
      	// described as appointed, other one-time items as random, and repeatable ones as infinite.
      	// The reward set is only read on the one-time path.
      	if (m_Item.SUMMON_TYPE == D.ITEM_SUMMON_TYPE.PRIVATE) {
         	if (m_Item.IsOneTime && rewardSet.Items.Count < 2) {
            	m_laExplain.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.AppointedSummon_Description);
         	} else if (m_Item.IsOneTime) {
            	m_laExplain.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RandomSummon_Description);
         	} else {
				m_laExplain.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.InfiniteSummon_Description);
         	}
      	} else if (m_Item.SUMMON_TYPE == D.ITEM_SUMMON_TYPE.FRIEND) {
         	m_laExplain.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.ConsignmentSummon_Description); 
      	} else if (m_Item.SUMMON_TYPE == D.ITEM_SUMMON_TYPE.COOPERTAION) {
        	m_laExplain.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CooperationSummon_Description); 
      	} else {
			m_laExplain.text = string.Empty;
		}
		
		this.gameObject.SetActive(true);
        
	}
      
  	
	public void BN_Show_Summon_Board(){
		
		// Starts an asynchronous load and returns; the load callback calls this method again.
		if(LobbyMgr.root.UI_Summon_Board == null){
			
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Summon_Board", LoadCompleteSummonBoard);
			
			return;
		}
		
		LobbyMgr.root.Inventory.BN_Close();
		LobbyMgr.root.BN_Summon_Board();   
    	
		if(m_Item.SUMMON_TYPE == D.ITEM_SUMMON_TYPE.PRIVATE ) {
			LobbyMgr.root.UI_Summon_Board.UI_Single.Show(m_Item);
			return;
		} else if (m_Item.SUMMON_TYPE == D.ITEM_SUMMON_TYPE.FRIEND) {
			LobbyMgr.root.UI_Summon_Board.UI_Trust.Show(m_Item);
			return;
		} else  {
			LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Show(m_Item);
			return;
		}

	}
	
	public void BN_Sell() {
      LobbyMgr.root.Inventory.BN_Sell();
   }
   
   public void BN_Close() {
      this.gameObject.SetActive(false);
   }
   
   public void LoadCompleteSummonBoard(string err, FLAssetBundleInfo asset) {
      LobbyMgr.root.LoadCompleteSummonBoard(err, asset);
      
      BN_Show_Summon_Board();
   }
   
} // class UI_Item_Info_Summon.
