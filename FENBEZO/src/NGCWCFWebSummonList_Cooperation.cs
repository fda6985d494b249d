/*
 * Fetches the cooperation summon list and shows it on the summon board, sending the inventory's
 * current new-cooperation flag with the request. Each returned entry becomes a summon item marked
 * as processed, and its new flag comes from a second parse of that same entry. A successful
 * response raises a notice when NewMissing is set, clears the flag that was sent, and closes any
 * open reward or trust popup before showing the board. Error codes and parse failures go to the
 * error code manager.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebSummonList_Cooperation : FLWCFWeb
{
	protected override bool			OnProcessFormData		( Dictionary<string,object> form )
	{
		form.Add( "IsNew", NGCCharacterMgr.Instance.ChaInvenSummon.IsNewCooperation );
		return true;
	}
	protected override void			OnSuccess				( string resultText )
	{
		NGCWCFWebResultSummonList_Cooperation result = null;
		if( NGCWCFWebResult< NGCWCFWebResultSummonList_Cooperation >.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == 0 )
			{
				List< NGCItemSummon > list = new List< NGCItemSummon >();
				for( int i = 0; i < result.cooperationList.Length; i++ )
				{
					NGCItemSummon item	= NGCItem.CreateItem( result.cooperationList[ i ] ) as NGCItemSummon;
					// 낙관적 업데이트
					item.Status	= NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED;

					// IsNew
					NGCWCFWebAPIUserSummonsNew cooperationNew = null;
					// Reparses the entry as a separate result type only to read its IsNew value.
					NGCWCFWebResult< NGCWCFWebAPIUserSummonsNew >.GetData( result.cooperationList[i], ref cooperationNew );
					item.New	= cooperationNew.IsNew;

					list.Add( item );
				}
				// 새로운 소환물 알림 팝업
				if( result.NewMissing == true )
				{
					BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.NewPush_EndSummon, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
				}
				// 새로운 협력 소환 갱신
				NGCCharacterMgr.Instance.ChaInvenSummon.IsNewCooperation = false;
				
				// 물품 상세 보기 닫기
				if ( LobbyMgr.root.UI_Summon_Board.UI_RewardPopup.gameObject.activeInHierarchy ) LobbyMgr.root.UI_Summon_Board.UI_RewardPopup.BN_Close();
				if ( LobbyMgr.root.UI_Summon_Board.UI_TrustPopup.gameObject.activeInHierarchy ) LobbyMgr.root.UI_Summon_Board.UI_TrustPopup.BN_Close();

				// 협력 소환 보여주기
				LobbyMgr.root.UI_Summon_Board.UI_CooperationBoard.Show( list.ToArray() );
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
