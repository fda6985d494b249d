/*
 * Web requests for the summon board: listing trust requests, doing a single summon, accepting,
 * rejecting or requesting a trust, returning a failed summon, and claiming one or many summon
 * rewards. Each request class keeps the summon item it was built with and adds its ItemUID and any
 * extra fields in OnProcessFormData. OnSuccess then parses the response JSON. If parsing fails,
 * NGCErrorCodeMgr gets WEB_JSON_PARSING_ERROR. In most classes a nonzero ErrorCode is passed to it
 * unchanged, and only ErrorCode 0 updates local inventory, gold and lobby UI to match the server.
 */
using System.Collections.Generic;
using SolriRel;

/// <summary>
/// In the trust list response, each TrustList string is the JSON of one summon item, and each
/// string is parsed several times below.
/// </summary>
public class NGCWCFWebResultSummonList_Trust
{
	public int								ErrorCode					{ get; set; }
	public string[]							TrustList					{ get; set; }
}
public class NGCWCFWebSummonList_Trust : FLWCFWeb
{
	/// <summary>
	/// The list request adds no form fields.
	/// </summary>
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultSummonList_Trust result = null;
		if( NGCWCFWebResult< NGCWCFWebResultSummonList_Trust >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				// Collects every trusted summon so the board can show them together; an empty
				// TrustList gives an empty array and a count of 0.
				List< NGCItemSummon > list = new List< NGCItemSummon >();
				for( int i = 0; i < result.TrustList.Length; i++ )
				{
					// Each string first becomes a summon item. It is then parsed again through the
					// single-field classes to read the consigner UID and the new flag, which are
					// copied onto that item.
					NGCItemSummon item	= NGCItem.CreateSummon( result.TrustList[ i ] );

					// ConsignerUID
					NGCWCFWebAPIUserSummonsTrustVo consignerUID = null;
					NGCWCFWebResult< NGCWCFWebAPIUserSummonsTrustVo >.GetData( result.TrustList[i], ref consignerUID );
					item.ConsignerUID	= consignerUID.ConsignerUID;

					// IsNew
					NGCWCFWebAPIUserSummonsNew trustNew = null;
					NGCWCFWebResult< NGCWCFWebAPIUserSummonsNew >.GetData( result.TrustList[i], ref trustNew );
					item.New	= trustNew.IsNew;

					list.Add( item );
				}

				// 로비 소환물 리스트 갱신용
				NGCCharacterMgr.Instance.ChaInvenSummon.ConsignmentCount	= list.Count;

				LobbyMgr.root.UI_Summon_Board.ShowUI( list.ToArray() );
			}
			else
			{
				// A server-side error code goes to the shared handler, with this request passed
				// along as context.
				NGCErrorCodeMgr.Instance.Process( result.ErrorCode, this );
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
}
/// <summary>
/// In the single summon response, ItemInfo holds the JSON of the item that was produced.
/// </summary>
public class NGCWCFWebResultSummonSingle
{
	public int								ErrorCode					{ get; set; }
	public string							ItemInfo					{ get; set; }
}
/// <summary>
/// Performs one summon from a summon item and then subtracts its material and gold costs locally.
/// </summary>
public class NGCWCFWebSummonSingle : FLWCFWeb
{
	NGCItemSummon m_Item = null;
	public NGCWCFWebSummonSingle( NGCItemSummon item )
	{
		m_Item	= item;
	}
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		form.Add( "ItemUID", m_Item.ItemUID );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultSummonSingle result = null;
		if( NGCWCFWebResult< NGCWCFWebResultSummonSingle >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				NGCChaInventory itemInven	= NGCCharacterMgr.Instance.ChaInven;
				// The produced item is flagged new before it is inserted into the character's
				// items.
				NGCItem item				= NGCItem.CreateItem( result.ItemInfo );
				item.New	= true;
				NGCCharacterMgr.Instance.InsertItem( item );

				LobbyMgr.root.UI_Summon_Result.Show( item );
				
				// The full response text is also passed to the quest completion panel.
				BSModalDlgMgr.root.questCompletePanel.SetData( resultText, true );

				// 자재 개수 갱신
				int[] resourceIDs		= m_Item.ResList;
				// ResList and ResCntList are parallel arrays, and index i pairs a material ID with
				// the count used. Entries with ID 0 or count 0 are skipped. For example, IDs {101,
				// 0} with counts {3, 5} lower only item 101, by 3.
				int[] resourceCounts	= m_Item.ResCntList;
				if( resourceIDs != null )
				{
					for( int i = 0; i < resourceIDs.Length; i++ )
					{
						if( resourceIDs[ i ] != 0 && resourceCounts[ i ] != 0 )
						{
							NGCItem resource = itemInven.FindItem_ID( resourceIDs[ i ] );
							// Passing a negative amount subtracts the used count from the held
							// stack.
							resource.AddTakeCont( -resourceCounts[ i ] );
						}
					}
				}
				// 골드 갱신
				NGCCharacterMgr.Instance.SetGold( NGCCharacterMgr.Instance.Gold - m_Item.SummonCost );
				// 타이틀 바 갱신
				LobbyMgr.root.UI_Main.UpdateMoney();


				// A one-time summon item is deleted and the view returns to the player's summon
				// list. A reusable one reopens the single-summon panel on the same item.
				if( m_Item.IsOneTime )
				{
					NGCCharacterMgr.Instance.ChaInvenSummon.DeleteItem( m_Item );
					LobbyMgr.root.UI_Summon_Board.BN_MySummon();
					LobbyMgr.root.UI_Summon_Board.UI_Single.BN_Close();
				}
				else
				{
					LobbyMgr.root.UI_Summon_Board.UI_Single.Show( m_Item );
				}
				
				// The tutorial event is sent only while the active-summon tutorial is running, but
				// the tutorial location below is set every time.
				if( TutorialMgr.Instance.IsMatchPlayingTutorialID( (int)DefineTutorial.TUTORIAL_ID.TYPE2_ACTIVE_SUMMON ) ) { TutorialMgr.Instance.recvEvent( (int)DefineTutorial.TUTORIAL_ID.TYPE2_ACTIVE_SUMMON, 0 ); }
				// 튜토리얼 - 위치
				TutorialMgr.Instance.Location	= DefineTutorial.DATA_LOCATION.Lobby_Summon_Single_Result;
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process( result.ErrorCode, this );
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
}
/// <summary>
/// Accepts a friend's trust request for a summon item and subtracts its materials locally; no gold
/// is changed here.
/// </summary>
public class NGCWCFWebSummonTrust_Accept : FLWCFWeb
{
	NGCItemSummon m_Info = null;
	public NGCWCFWebSummonTrust_Accept( NGCItemSummon info )
	{
		m_Info		= info;
	}
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		form.Add( "ItemUID", m_Info.ItemUID );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultDefault result = null;
		if( NGCWCFWebResult< NGCWCFWebResultDefault >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				NGCStatisticsMgr.Instance.Send_Social_Summon_Friend_Accept();
				BSModalDlgMgr.root.questCompletePanel.SetData( resultText, true );
				NGCItemStuff stuff	= null;
				// Unlike the single summon, a material that is not found is skipped. The stack is
				// set to TakeCount minus the required count instead of being adjusted by a delta.
				for( int i = 0; i < m_Info.ResList.Length; i++ )
				{
					stuff	= ( NGCItemStuff )NGCCharacterMgr.Instance.ChaInven.FindItem_ID( m_Info.ResList[i] );
					if( stuff != null )
					{
						stuff.SetTakeCount( stuff.TakeCount - m_Info.ResCntList[i] );
					}
				}
				// 보상 팝업
				LobbyMgr.root.UI_Summon_Board.UI_RewardPopup.Show( m_Info, 1 );
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process( result.ErrorCode, this );
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
	/// <summary>
	/// Closes the trust panel and refreshes the request list for this summon; neither parameter is
	/// read.
	/// </summary>
	public void QuestSummonEnd( object p_obj, List<int> completeQuestIDList )
	{
		LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
		LobbyMgr.root.UI_Summon_Board.UpdateRequestList( m_Info );
	}
}
/// <summary>
/// Rejecting a trust only closes the trust panel and refreshes the request list; inventory and gold
/// are left unchanged.
/// </summary>
public class NGCWCFWebSummonTrust_Reject : FLWCFWeb
{
	NGCItemSummon m_Info = null;
	public NGCWCFWebSummonTrust_Reject( NGCItemSummon info )
	{
		m_Info = info;
	}
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		form.Add( "ItemUID", m_Info.ItemUID );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultDefault result = null;
		if( NGCWCFWebResult< NGCWCFWebResultDefault >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
				LobbyMgr.root.UI_Summon_Board.UpdateRequestList( m_Info );
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process( result.ErrorCode, this );
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
}
/// <summary>
/// Asks a friend to carry out a summon; the friend's UID is sent as CharacterUID next to the item's
/// UID.
/// </summary>
public class NGCWCFWebSummonTrust_Request : FLWCFWeb
{
	NGCItemSummon m_Info	= null;
	NGCFriendData m_Friend	= null;
	public NGCWCFWebSummonTrust_Request( NGCItemSummon info, NGCFriendData friend )
	{
		m_Info		= info;
		m_Friend	= friend;
	}
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		form.Add( "ItemUID", m_Info.ItemUID );
		form.Add( "CharacterUID", m_Friend.UID );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultDefaultAndGold result = null;
		if( NGCWCFWebResult< NGCWCFWebResultDefaultAndGold >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				NGCStatisticsMgr.Instance.Send_Social_Summon_Friend_Request();
				BSModalDlgMgr.root.questCompletePanel.SetData( resultText, true );

				// 서버 정보 갱신
				if( string.IsNullOrEmpty( m_Info.ConsignerUID ) == true )
				{
					// Gold is taken from the server only when the item had no consigner yet, and
					// re-requesting an already consigned item leaves gold as it is. This check
					// must run before ConsignerUID is overwritten below, or it would always find a
					// non-empty UID.
					NGCCharacterMgr.Instance.SetGold( result.Gold );
					LobbyMgr.root.UI_Main.UpdateMoney();
				}
				// 낙관적 업데이트
				m_Info.ConsignerUID	= m_Friend.UID;
				// Status is set to processed locally, with no refetch from the server.
				m_Info.Status = NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED;

				// 팝업 닫기
				LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
				// Both trust popups are closed and the board switches back to the player's own
				// summons.
				LobbyMgr.root.UI_Summon_Board.UI_TrustPopup.BN_Close();
				LobbyMgr.root.UI_Summon_Board.BN_MySummon();
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process( result.ErrorCode, this );
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
}
/// <summary>
/// Returns a summon that could not be received. It deletes the summon item, refunds its SummonCost
/// in gold and refreshes the summon panels.
/// </summary>
public class NGCWCFWebSummon_ReceiveFail : FLWCFWeb
{
	NGCItemSummon m_Info	= null;
	public NGCWCFWebSummon_ReceiveFail( NGCItemSummon info )
	{
		m_Info = info;
	}
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		form.Add( "ItemUID", m_Info.ItemUID );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultDefaultAndGold result = null;
		if( NGCWCFWebResult< NGCWCFWebResultDefaultAndGold >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				// 서버 정보 갱신
				// 제거
				NGCCharacterMgr.Instance.DeleteItem( m_Info );
				// 위탁 및 협력 팝업을 닫는다.
				LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
				LobbyMgr.root.UI_Summon_Board.UI_Cooperation.BN_Close();
				// The popups are closed and the summon list is rebuilt before the gold refund is
				// applied.
				LobbyMgr.root.UI_Summon_Board.BN_MySummon();
				// 골드값 수정
				NGCCharacterMgr.Instance.SetGold( NGCCharacterMgr.Instance.Gold + m_Info.SummonCost );
				// 타이틀 바 갱신
				LobbyMgr.root.UI_Main.UpdateMoney();

				// The cooperation board is rebuilt only when it is currently active in the
				// hierarchy.
				if( LobbyMgr.root.UI_Summon_Board.UI_CooperationBoard.gameObject.activeInHierarchy == true )
				{
					LobbyMgr.root.UI_Summon_Board.BN_CooperationBoard();
				}
				// Tells the player the gold was returned; the dialog has no callbacks.
				BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Summons_Popup_Done_Return_Gold, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process( result.ErrorCode, this );
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
}
public class NGCWCFWebResultSummon_Reward
{
	public int								ErrorCode					{ get; set; }
	public string							ItemInfo					{ get; set; }
}
/// <summary>
/// Claims the finished item of one summon and removes the summon item it came from.
/// </summary>
public class NGCWCFWebSummon_Reward : FLWCFWeb
{
	NGCItemSummon m_Info = null;
	public NGCWCFWebSummon_Reward( NGCItemSummon info )
	{
		m_Info	= info;
	}
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		form.Add( "ItemUID", m_Info.ItemUID );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultSummon_Reward result = null;
		if( NGCWCFWebResult< NGCWCFWebResultSummon_Reward >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				NGCStatisticsMgr.Instance.Send_Item_Complete_Paper( m_Info );
				
				BSModalDlgMgr.root.questCompletePanel.SetData( resultText, true );

				// The reward item is created, flagged new and inserted before the summon item is
				// deleted and the trust and cooperation panels are closed.
				NGCItem item = NGCItem.CreateItem( result.ItemInfo );
				item.New	= true;
				NGCCharacterMgr.Instance.InsertItem( item );

				LobbyMgr.root.UI_Summon_Result.Show( item );
				// 서버 정보 갱신
				NGCCharacterMgr.Instance.DeleteItem( m_Info );
				
				BSModalDlgMgr.root.questCompletePanel.SetData( resultText, true );
				// 위탁 및 협력 팝업 열려있다면 닫는다.
				LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
				LobbyMgr.root.UI_Summon_Board.UI_Cooperation.BN_Close();
				LobbyMgr.root.UI_Summon_Board.BN_MySummon();
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process( result.ErrorCode, this );
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
	/// <summary>
	/// Closes the trust panel and returns to the player's summon list; neither parameter is read.
	/// </summary>
	public void QuestSummonEnd( object p_obj, List<int> completeQuestIDList )
	{
		LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
		LobbyMgr.root.UI_Summon_Board.BN_MySummon();
	}
}
/// <summary>
/// Batch reward response. The handler below treats LastClearIndex as the index of the last summon
/// the server completed, and a value below 0 as none completed.
/// </summary>
public class NGCWCFWebResultSummons_Reward
{
	public int								ErrorCode					{ get; set; }
	public int								LastClearIndex				{ get; set; }
	public NGCWCFWebResultSummons_Reward_Item[]	ItemInfos				{ get; set; }
}
public class NGCWCFWebResultSummons_Reward_Item
{
	public string ItemInfo						{ get; set; }
	public int[] NewQuest						{ get; set; }
}
/// <summary>
/// One entry per summon in the batch request; Type is 1 for private summons and 2 for any other
/// type.
/// </summary>
public class NGCWCFWebSummons_Items
{
	public string							ItemUID						{ get; set; }
	public int								Type						{ get; set; }
}
/// <summary>
/// Claims several summons at once and applies local cost updates only for the leading entries the
/// server completed.
/// </summary>
public class NGCWCFWebSummons_Reward : FLWCFWeb
{
	NGCItemSummon[] m_Info = null;
	public NGCWCFWebSummons_Reward( NGCItemSummon[] info )
	{
		m_Info = info;
	}
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		List<NGCWCFWebSummons_Items> itemsList = new List<NGCWCFWebSummons_Items>();

		for ( int i = 0; i < m_Info.Length; ++i )
		{
			NGCWCFWebSummons_Items items = new NGCWCFWebSummons_Items();
			items.ItemUID	= m_Info[i].ItemUID;
			items.Type		= ( m_Info[i].SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE ) ? 1 : 2;
			itemsList.Add( items );
		}

		// The whole array of entries is sent under a single ItemUIDs field.
		form.Add( "ItemUIDs", itemsList.ToArray() );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultSummons_Reward result = null;
		if( NGCWCFWebResult< NGCWCFWebResultSummons_Reward >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode != 0 )
			{
				// The message gets the requested total and the completed count, which is
				// LastClearIndex + 1. For example, 5 items with LastClearIndex 2 give 5 and 3.
				string msg = FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Summons_SelectChoice_Part_ErrorCode, m_Info.Length.ToString(), (result.LastClearIndex+1).ToString() );
				// A negative index means nothing completed: the dialog refreshes the summon
				// inventory list on OK and processing stops here. Otherwise a partial success goes
				// on to the updates below.
				if ( result.LastClearIndex < 0 )
				{
					BSModalDlgMgr.root.ShowDlg( msg, BSModalDlgMgr.TYPE.OK, UI_Summon_Board.UpdateSummonInvenList, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
					return;
				}
				else
				{
					BSModalDlgMgr.root.ShowDlg( msg, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
				}
			}

			// 성공한 소환개수 갯수만큼 for문	
			NGCItem item = null;
			// Runs LastClearIndex + 1 times, so only m_Info entries up to that index are updated;
			// an index of 2 covers entries 0, 1 and 2.
			for( int i = 0; i < result.LastClearIndex+1; i++ )
			{
				// Only private summons subtract materials and gold locally. Private one-time
				// summons are also deleted by ItemUID, and other types get no local changes in
				// this loop.
				if( m_Info[ i ].SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE )
				{
					// 서버 정보 갱신
					if( m_Info[ i ].IsOneTime == true )
					{
						NGCCharacterMgr.Instance.ChaInvenSummon.DeleteItem( m_Info[ i ].ItemUID );
					}
					// 자재 개수 갱신
					int[] resourceIDs		= m_Info[ i ].ResList;
					int[] resourceCounts	= m_Info[ i ].ResCntList;
					if( resourceIDs != null )
					{
						for( int j = 0; j < resourceIDs.Length; j++ )
						{
							if( resourceIDs[ j ] != 0 && resourceCounts[ j ] != 0 )
							{
								item = NGCCharacterMgr.Instance.ChaInven.FindItem_ID( resourceIDs[ j ] );
								item.AddTakeCont( -resourceCounts[ j ] );
							}
						}
					}
					// 골드 갱신
					NGCCharacterMgr.Instance.SetGold( NGCCharacterMgr.Instance.Gold - m_Info[ i ].SummonCost );
				}
			}

			List<NGCItem> refreshList = new List<NGCItem>();
			
			item = null;
			// When ItemInfos is null, no items are created and the result panel gets an empty
			// array.
			if( result.ItemInfos != null )
			{
				List<int> newQuestList = new List<int>();

				for( int i = 0; i < result.ItemInfos.Length; i++ )
				{
					item = NGCItem.CreateItem( result.ItemInfos[i].ItemInfo );

					// An item that fails to be created is skipped. The others are flagged new,
					// inserted into the inventory and collected for the result panel.
					if( item != null )
					{
						item.New	= true;
						refreshList.Add( item );

						NGCCharacterMgr.Instance.ChaInven.InsertItem( item ) ;
						// NPC 근처의 큐브 깜빡이 표시 하기 
						NGCCharacterMgr.Instance.ChaInven.IsNew	= true;
					}

					// New quest IDs from all items are merged into one list.
					if( result.ItemInfos[i].NewQuest != null )
					{
						for( int j = 0; j < result.ItemInfos[i].NewQuest.Length; j++ )
						{
							newQuestList.Add( result.ItemInfos[i].NewQuest[j] );
						}
					}
				}

				if( newQuestList.Count > 0 )
				{
					Dictionary<string, object> newQuestDic = new Dictionary<string, object>();
					
					newQuestDic.Add( "NewQuest", newQuestList.ToArray() );

					// The merged IDs are placed under a NewQuest key and serialized with JsonFx,
					// matching the field name used by the response items.
					BSModalDlgMgr.root.questCompletePanel.SetData( JsonFx.Json.JsonWriter.Serialize( newQuestDic ), true );
				}
			}

			// 타이틀 바 갱신
			LobbyMgr.root.UI_Main.UpdateMoney();

			// The result panel shows every created item, whether or not the request fully
			// succeeded.
			LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.ShowResult( refreshList.ToArray() );
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this );
		}
	}
	protected override void			OnFail					( string err )
	{
	}
}
