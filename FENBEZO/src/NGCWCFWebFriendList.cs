/*
 * Loads the friend list, then chains to the waiting-accept list. On success it records the friend
 * count and stores the friends under FRIEND_TYPE.FRIEND. It then starts a
 * NGCWCFWebFriendWaitingAcceptList request with the same end callback, so the caller's callback
 * runs only after both lists have arrived.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultFriendList
{
    public NGCWCFWebResultFriendList() { }

	public int		ErrorCode				{get; set;}
	public NGCWCFWebAPIFriendVo[]	Friends {get; set;}
}

public class NGCWCFWebFriendList : FLWCFWeb
{
	
	/// <summary>
	/// Not called in this class; it is handed on to the chained waiting-accept request.
	/// </summary>
	DefineNGCGamePlay.FUNC_DEFAULT m_funcEnd;

	public NGCWCFWebFriendList(DefineNGCGamePlay.FUNC_DEFAULT funcEnd_)
	{
		m_funcEnd = funcEnd_;
    }

    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
        return true;
    }

    protected override void OnSuccess( string resultText )
    {
		NGCWCFWebResultFriendList result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendList>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				//친구수 통계
				NGCStatisticsMgr.Instance.SetCohort_FriendCnt( result.Friends.Length );
				
				NGCCharacterMgr.Instance.ChaFriend.SetList(DefineNGCGamePlay.FRIEND_TYPE.FRIEND, result.Friends);

				// On a server error or parse failure this chained request is never started, so the
				// callback is never invoked.
				NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendWaitingAcceptList(m_funcEnd), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_WAITING_ACCEPT_LIST);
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
