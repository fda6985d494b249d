/*
 * Fetches recommended friends with no form fields and stores them under FRIEND_TYPE.RECOMMEND on
 * success, then calls the optional end callback. On a server error or unparsable response only the
 * error manager is called and the callback is skipped.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultFriendRecommendList
{
    public NGCWCFWebResultFriendRecommendList() { }

	public int		ErrorCode				{get; set;}
	public NGCWCFWebAPIFriendVo[]	Friends {get; set;}
}

public class NGCWCFWebFriendRecommendList : FLWCFWeb
{
	DefineNGCGamePlay.FUNC_DEFAULT m_funcEnd;

	public NGCWCFWebFriendRecommendList(DefineNGCGamePlay.FUNC_DEFAULT funcEnd_)
	{
		m_funcEnd = funcEnd_;
    }

    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
        return true;
    }

    protected override void OnSuccess( string resultText )
    {
		NGCWCFWebResultFriendRecommendList result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendRecommendList>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				NGCCharacterMgr.Instance.ChaFriend.SetList(DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND, result.Friends);

				// The callback may be null, in which case the list is stored and nothing else
				// happens.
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
