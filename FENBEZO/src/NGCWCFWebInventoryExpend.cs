/*
 * Buys an inventory expansion: type 0 expands the main inventory and type 1 the summon inventory,
 * each with its own cash shop product ID. On success the grade info and jewel balance from the
 * response are applied, and a cash shop statistic is sent for the matching product. The matching
 * inventory then gets the new open slot count, both expansion dialogs are closed, and any present
 * lobby inventory, summon board and money display are refreshed.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultInventoryExpend
{
    public NGCWCFWebResultInventoryExpend() { }
	public int		ErrorCode		{get; set;}
	public long		Jewel			{get; set;}
	public int		MaxInventorySlotCount			{get; set;}
	public NGCWebAPIGradeInfo[]		GradeInfo			{get; set;}

}

public class NGCWCFWebInventoryExpend : FLWCFWeb
{
	private int	m_InventoryType;

	public NGCWCFWebInventoryExpend( int nInventoryType = 0 )
	{
		m_InventoryType = nInventoryType;
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		form.Add("InventoryType", m_InventoryType);
		// Types other than 0 and 1 send no ProductID.
		if(m_InventoryType == 0)
		{
			form.Add("ProductID", NGCDataMgr.Instance.DataVar.cashShopInfo.InventoryAddCashShopID);
		}
		else if(m_InventoryType == 1)
		{
			form.Add("ProductID", NGCDataMgr.Instance.DataVar.cashShopInfo.SummonInventoryAddCashShopID);
		}
		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultInventoryExpend result = null;
		if( NGCWCFWebResult<NGCWCFWebResultInventoryExpend>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				NGCCharacterMgr.Instance.SetGradeInfo(result.GradeInfo);
				// Jewel arrives as a long and is cast to int before being stored.
				NGCCharacterMgr.Instance.SetJewel((int)result.Jewel);
				// In this branch every type except 0 is handled as the summon inventory.
				if(m_InventoryType == 0)
				{
					NGCStatisticsMgr.Instance.Send_CashShop(NGCDataMgr.Instance.DataVar.cashShopInfo.InventoryAddCashShopID);
					NGCCharacterMgr.Instance.ChaInven.setOpenSlotCount(result.MaxInventorySlotCount);
				}
				else
				{
					NGCStatisticsMgr.Instance.Send_CashShop(NGCDataMgr.Instance.DataVar.cashShopInfo.SummonInventoryAddCashShopID);
					NGCCharacterMgr.Instance.ChaInvenSummon.setOpenSlotCount(result.MaxInventorySlotCount);
				}
				// Both dialogs are closed whichever inventory was expanded.
				BSModalDlgMgr.root.CloseDlg_InvenExp();
				BSModalDlgMgr.root.CloseDlg_SummonInvenExp();
				if(LobbyMgr.root != null)
				{
					if(LobbyMgr.root.Inventory != null)
					{
						LobbyMgr.root.Inventory.UpdateSlotCount();
					}
					if(LobbyMgr.root.UI_Summon_Board != null)
					{
						LobbyMgr.root.UI_Summon_Board.UpdateSlotCount();
					}
					// Money is redrawn because Jewel was updated above.
					LobbyMgr.root.UI_Main.UpdateMoney();
				}
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(result.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process(((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULT_JSON_PARSING_FAILURE), this);
		}
	}

	protected override void OnFail( string err )
	{

	}	
}
