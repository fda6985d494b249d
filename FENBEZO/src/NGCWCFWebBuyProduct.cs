/*
 * Sends one cash shop purchase to the server, with its market, product ID and receipt, and applies
 * the reply to character data and lobby UI. OnSuccess parses the reply and, on success, reports
 * statistics, sends the purchase log and stores grade info. It then takes one of three paths:
 * story mode revival deducts its cost and revives, monthly products open the monthly panel, and
 * any other product applies each given item or currency and shows a result screen or a dialog. The
 * package, random box and reissue flags only decide what goes on the result screen, and needCost
 * is used only when the server reports too few jewels.
 */
using System.Collections.Generic;

public class NGCWCFWebBuyProduct : SolriRel.FLWCFWeb
{
	#region Private Properties
	private string _market;
	private int _productID;
	private int _needCost;
	private bool _isPackage;
	private bool _isRandomBox;
	private bool _isReissue;
	private string _receiptData;
	/// <summary>
	/// May be null, in which case nothing is logged.
	/// </summary>
	private ZENREROPurchaseLogData _purchaseLogData;
	#endregion

	#region Public Method
	/// <summary>
	/// Ngcs the WC FW buy product.
	/// </summary>
	/// <param name="market">0:google, 1:apple 2:amazon</param>
	/// <param name="productID">Product I.</param>
	public NGCWCFWebBuyProduct( string market, int productID, int needCost, bool isPackage, bool isRandomBox, bool isReissue, string receiptData, ZENREROPurchaseLogData purchaseLogData )
    {
		_market = market;
		_productID = productID;
		_needCost = needCost;
		_isPackage = isPackage;
		_isRandomBox = isRandomBox;
		_isReissue = isReissue;
		_receiptData = receiptData;
		_purchaseLogData = purchaseLogData;
    }
	#endregion
	#region FLWCFWeb Implements Method    
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
    	// Only market, product ID and receipt go to the server; the cost and the flags stay local.
    	form.Add("Market", _market);
    	form.Add("ProductID", _productID);
    	form.Add("ReceiptData", _receiptData);
		
		return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultBuyProduct webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultBuyProduct>.GetData(resultText, ref webResult))
    	{
    		if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
				// The revival product is reported by its StoryModeRevival entry rather than by
				// product ID.
				if( _productID == NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevivalCashShopID )
				{
					NGCStatisticsMgr.Instance.Send_CashShop( NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevival );
				}
				else
				{
					NGCStatisticsMgr.Instance.Send_CashShop( _productID );
				}

				if( webResult.TotalCashCount > 0 )
				{ 
					NGCStatisticsMgr.Instance.SetCohort_Cumulative_Payment_Count( webResult.TotalCashCount );
				}

				if(_purchaseLogData != null)
				{
					if(ComNGCApp.root.useIAB)
					{
						IABMgr.Instance.PurchaseLog( _purchaseLogData );
					}

					// Cleared even when useIAB is off, so a second OnSuccess on this instance
					// sends no second log.
					_purchaseLogData = null;
				}

				NGCCharacterMgr.Instance.SetGradeInfo(webResult.GradeInfo);

				//NGCUIInGameMgr인 경우 감옥에서 갇혀있는 유저를 부활시킴
				if( _productID == NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevivalCashShopID )
				{ 
					// The RealCost of StoryModeRevival is subtracted locally from gold or jewel.
					if( NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevival.CostType == DefineNGCGamePlay.CostTypeValue.GOLD )
					{
						NGCCharacterMgr.Instance.SetGold( NGCCharacterMgr.Instance.Gold - NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevival.RealCost );
					}
					else
					{
						NGCCharacterMgr.Instance.SetJewel( NGCCharacterMgr.Instance.Jewel - NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevival.RealCost );
					}
					
					NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEDieRevival");
					
					// Returning here skips the money refresh, the cash shop popup close and
					// ConsumeProduct at the end.
					return;
				}

				// Monthly replies skip Infos and RemainInfo; only the monthly panel is rebuilt and
				// shown.
				if( webResult.Monthly != null && webResult.Monthly.Length > 0 )
				{	//월정액 결제일 경우, 기존 UI 뒤에 월정액 UI 다시 생성

					NGCCharacterMgr.Instance.SetMonthlyProduct( webResult.Monthly );
					LobbyMgr.root.monthlyProductPanel.SetupMonthlyProduct( webResult.Monthly, false );
					LobbyMgr.root.monthlyProductPanel.Show();
				}
				else
				{
					// isInvenSeleted becomes true once any entry is put on the result screen, and
					// haveAttachInfo once any entry carries attach info; together they pick the UI
					// shown after the loop.
					bool isInvenSeleted = false;
					bool haveAttachInfo = false;
					
					if( webResult.Infos != null )
					{   
						// Counts only entries with attach info, so skipped entries leave no gap:
						// for Infos [A, null, B], A goes to slot 0 and B to slot 1.
						int resultItemIndex = 0;
						
						foreach(ZENREROWebAPICashShopGiveInfo info in webResult.Infos)
						{
							if(info != null)
							{
								// The literal text "null" is treated like a missing value.
								if( info.AttachInfo != null && info.AttachInfo != "null" )
								{ 
									haveAttachInfo = true;

									// Packages and random boxes put every attached entry on the
									// result screen whatever its type; other purchases do so only
									// for JINN, WEAPON and ARMOR items.
									if (_isPackage || _isRandomBox) // 패키지 및 랜덤박스 구매 후 결과창 처리
									{
										if( _isReissue == false )
										{
											//결과창 생성
											LobbyMgr.root.productResult.InsertBuyItem( info, resultItemIndex );
											isInvenSeleted = true;
										}
									}

									if( info.AttachType == (int)ZENREROPropsDefine.PropsTypes.ITEM )
									{	
										NGCChaInventory inven = NGCCharacterMgr.Instance.ChaInven;
										// An entry whose AttachInfo yields no item changes nothing
										// but still advances resultItemIndex.
										NGCItem newItem = NGCItem.CreateItem(info.AttachInfo);
										
										if(newItem != null)
										{	
											//결과창 생성
											if( LobbyMgr.root != null && LobbyMgr.root.productResult != null && !_isPackage && !_isRandomBox )
											{
												if( newItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN
												 || newItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON
												 || newItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR )
												{
													if( _isReissue == false )
													{
														LobbyMgr.root.productResult.InsertBuyItem( info, resultItemIndex );
														isInvenSeleted = true;
													}
												}
											}

											//인벤 갱신
											NGCItem invenItem = inven.FindItem_ID(newItem.ID);
											if(invenItem != null)
											{	
												// When the item is already held, only a larger count
												// is added: held 3, reply 5 gives AddTakeCont(2). An
												// equal or smaller count inserts the reply item as a
												// new entry instead.
												int takeCount = newItem.TakeCount - invenItem.TakeCount;
												if(takeCount > 0)
												{
												 	invenItem.AddTakeCont(takeCount);
												}
												else
												{
													newItem.New = true;
													NGCCharacterMgr.Instance.InsertItem(newItem, false);
												}
												
											}
											else
											{
												newItem.New = true;
												NGCCharacterMgr.Instance.InsertItem(newItem, false);
											}
											
											//강화석 구매 후 갱신
											if( (int)newItem.ItemType == (int)DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE)
											{
												UpdateEnchantStoneUI( newItem );
											}
										}
									}
									else
									{	
										// Non-item attach info must be an integer string, since
										// Convert.ToInt32 throws on anything else. The value
										// replaces the current gold, jewel or key count rather
										// than adding to it.
										int addValue = System.Convert.ToInt32(info.AttachInfo);
										
										if( info.AttachType == (int)ZENREROPropsDefine.PropsTypes.GOLD )
										{
											NGCCharacterMgr.Instance.Gold = addValue;
											
											#region Blood Test

											// An open summon selection board is closed and
											// reopened after gold changes.
											if( LobbyMgr.root.UI_Summon_Board != null
											 && LobbyMgr.root.UI_Summon_Board.gameObject.activeInHierarchy
											 && LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.gameObject.activeInHierarchy)
											{
												LobbyMgr.root.UI_Summon_Board.BN_SelectSummonClose();
												LobbyMgr.root.UI_Summon_Board.BN_SelectSummon();
											}

											#endregion
										}
										
										if( info.AttachType == (int)ZENREROPropsDefine.PropsTypes.JEWEL )
										{
											NGCCharacterMgr.Instance.Jewel = addValue;
										}
							            if(info.AttachType == (int)ZENREROPropsDefine.PropsTypes.WB_KEY)
							            {
							                NGCCharacterMgr.Instance.WorldBossKey = addValue;
							            }
							            if(info.AttachType == (int)ZENREROPropsDefine.PropsTypes.SPECIAL_KEY)
							            {
							                NGCCharacterMgr.Instance.SpecialKey = addValue;
							            }
									}
									resultItemIndex++;
								}
							}
						}
					}
					
					#region Remain Info
					
					// Applied after the loop, so its gold or jewel value overrides what the
					// entries set. Type 2 goes to SetJewel.
					ZENREROWebAPICashShopRemainInfo remainInfo = webResult.RemainInfo;
					if(remainInfo != null)
					{
						int remainValue = System.Convert.ToInt32(remainInfo.Value);
						if(remainInfo.Type == (int)ZENREROPropsDefine.PropsTypes.GOLD)
						{
							NGCCharacterMgr.Instance.SetGold(remainValue);
						}
						if(remainInfo.Type == 2)
						{
							NGCCharacterMgr.Instance.SetJewel(remainValue);
						}
					}
					
					#endregion
					
					// No UI appears without attach info or on a reissue; otherwise the result
					// screen opens if anything was inserted, else a plain success dialog.
					if( haveAttachInfo )
					{
						if( _isReissue == false )
						{
							if( isInvenSeleted )
							{
								if( LobbyMgr.root != null && LobbyMgr.root.productResult != null )
								{
									LobbyMgr.root.productResult.EnableResult();
									LobbyMgr.root.productResult.DisableOkButton();
									LobbyMgr.root.productResult.DisableOpenButton();
									LobbyMgr.root.productResult.GeneratorEffect( 5.4f , _isPackage || _isRandomBox );
									LobbyMgr.root.productResult.SetReservedEnable( 5.4f );
									LobbyMgr.root.productResult.AdjustElementSizing();
									// Infos is non-null here because haveAttachInfo was set from
									// it; scrolling is locked when it holds one entry or none.
									LobbyMgr.root.productResult.SetLockScroll( webResult.Infos.Length <= 1 ? true : false );
									LobbyMgr.root.productResult.ApplyNotice();
								}
							}
							else
							{
								BSModalDlgMgr.root.ShowDlg(
										(int)DefineBuiltInTextID.CashShop_BuySuccess,
										BSModalDlgMgr.TYPE.OK, null, null, 
										DefineNGCGamePlay.TEXT_ID_OK,
										DefineNGCGamePlay.TEXT_ID_Cancel);
							}
						}

						if( _isPackage )
						{
							// Stored only for packages whose reply had attach info.
							NGCGameDocument.Instance.PopupPackageGrade = webResult.PopupPackageGrade;
						}
					}
				}
				// Runs on both the monthly and the item path.
				LobbyMgr.root.UI_Main.UpdateMoney();
				LobbyMgr.root.UI_Main.UpdateWorldBossKey();
				LobbyMgr.root.UI_Main.UpdateSpecialKey();
				
				if( UICashShopPanel.root != null )
				{
					UICashShopPanel.root.ApplyGradeInfo();
					UICashShopPanel.root.ClosePopup();
				}

				if( LobbyMgr.root != null && LobbyMgr.root.packageProductPanel != null )
				{	//트레저 박스를 인벤에 들이고, 스크립트 다시 갱신
					LobbyMgr.root.packageProductPanel.DisablePanel();
				}

                if(ComNGCApp.root.useIAB)
                {
				    // The product is consumed only after the reply was applied; DUPLICATED_ENTRY
				    // below also consumes it without touching character data.
				    IABMgr.Instance.ConsumeProduct( _productID );
                }
    		}
			else if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.PERMISSION_DENIED)
			{
				if( UICashShopPanel.root != null )
				{
					UICashShopPanel.root.ClosePopup();
				}

				// The dialog text comes from the error code table, and InvenExp is the OK
				// callback.
				BSModalDlgMgr.root.ShowDlg( NGCErrorCodeMgr.Instance.GetDBErrorCode(webResult.ErrorCode).TextID,
					BSModalDlgMgr.TYPE.OK, InvenExp, null,
					DefineNGCGamePlay.TEXT_ID_OK,
					DefineNGCGamePlay.TEXT_ID_Cancel);
			}
			else if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.DB_NEED_JEWEL)
			{
				if( UICashShopPanel.root != null )
				{
					UICashShopPanel.root.ClosePopup();
				}

				// The shortage popup uses the needCost given at construction, not a value from the
				// reply.
				Cost cost = new Cost();
				cost.CostType = DefineNGCGamePlay.CostType.JEWEL;
				cost.NeedCost = _needCost;
				
				DefineNGCGamePlay.CheckEnoughCostAndShowPopup(cost);
			}
            else if (webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.DUPLICATED_ENTRY)
		    {
                if(ComNGCApp.root.useIAB)
                {
                    IABMgr.Instance.ConsumeProduct(_productID);
                }
		    }                        
    		else
    		{
    			NGCErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
    		}
    	}
    	else
    	{
    		// A reply that fails to parse is handled as a PARSE error for this request.
    		NGCErrorCodeMgr.Instance.Process( (int)NGCErrorCodeMgr.DB_ERROR_CODE.PARSE, this);		
    	}
    }

    /// <summary>
    /// Transport failures get no handling in this class.
    /// </summary>
    protected override void OnFail(string err)
    {
    }
	#endregion

	#region Private Method

    /// <summary>
    /// Invens the exp.
    /// </summary>
	private void InvenExp()
	{
        BSModalDlgMgr.root.ShowDlg_InvenExp();
	}

	private void UpdateEnchantStoneUI( NGCItem item )
	{
		if( LobbyMgr.root.Inventory != null )
		{
			// The inventory is redrawn only while its ETC filter is selected, and the enchant UI
			// only while active, reusing its current item; nothing happens when Inventory is null.
			if( NGCCharacterMgr.Instance.ChaInven.SelFilter == NGCChaInventory.Filter.ETC )
			{
				//인벤토리 다시 갱신
				LobbyMgr.root.Inventory.Show(-1);
			}
			
			if( LobbyMgr.root.UI_Enchan != null
					&& LobbyMgr.root.UI_Enchan.gameObject.activeInHierarchy)
			{	//강화 UI 갱신
				LobbyMgr.root.UI_Enchan.Show( LobbyMgr.root.UI_Enchan.Item );
			}
		}
	}
	#endregion
}
