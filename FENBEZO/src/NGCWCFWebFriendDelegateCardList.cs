/*
 * Fetches friends' delegate cards and sends no form fields. On success it records the card count
 * for statistics and replaces the stored delegate card infos with the server list. It then clears
 * the local friend list when its size no longer matches and redraws the friend card selection UI.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultFriendDelegateCardList
{
    public NGCWCFWebResultFriendDelegateCardList() { }

	public int					ErrorCode		{get; set;}
	public NGCWCFWebAPIFriendDelegateCardVo[]	Infos {get; set;}
}

public class NGCWCFWebFriendDelegateCardList : FLWCFWeb
{
    public NGCWCFWebFriendDelegateCardList( )
	{
		
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultFriendDelegateCardList result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendDelegateCardList>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				// A success response is expected to carry Infos, because its Length is read
				// directly here.
				NGCStatisticsMgr.Instance.SetCohort_FriendCnt( result.Infos.Length );
				
				//현재 친구 정보 서버 값으로 변경
				NGCCharacterMgr.Instance.ChaFriend.SetDelegateCardInfos( result.Infos );
				
				NGCFriend local = NGCCharacterMgr.Instance.ChaFriend.GetFriend( DefineNGCGamePlay.FRIEND_TYPE.FRIEND );

				// Clearing happens only when the local friend list was already set and its count
				// differs: 5 local friends against 4 cards clears it, while an unset list is left
				// alone.
				if( local.IsSetting && local.Count != result.Infos.Length )
				{
					local.Clear();
				}
				
				//대표 카드 목록업데이트
				LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.Show();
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
