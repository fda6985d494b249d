/*
 * Fetches the friend requests waiting for acceptance, stores them under FRIEND_TYPE.REQUEST on
 * success and then calls the optional end callback. When the friend list request starts this one,
 * the callback is the one the friend list's caller passed in.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultFriendWaitingAcceptList
{
    public NGCWCFWebResultFriendWaitingAcceptList() { }

	public NGCWCFWebAPIFriendVo[]	Friends {get; set;}
	public int						ErrorCode {get; set;}
}

public class NGCWCFWebFriendWaitingAcceptList : FLWCFWeb
{
	DefineNGCGamePlay.FUNC_DEFAULT m_funcEnd;

	public NGCWCFWebFriendWaitingAcceptList(DefineNGCGamePlay.FUNC_DEFAULT funcEnd_)
	{
		m_funcEnd = funcEnd_;
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultFriendWaitingAcceptList result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendWaitingAcceptList>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
               NGCCharacterMgr.Instance.ChaFriend.SetList(DefineNGCGamePlay.FRIEND_TYPE.REQUEST, result.Friends);

				// A null callback means the list is only stored.
				if( m_funcEnd != null )
				{
					m_funcEnd();				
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
