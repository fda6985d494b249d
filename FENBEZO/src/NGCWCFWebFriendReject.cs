/*
 * Rejects a pending friend request from one character UID. After a parsed success response it
 * removes that request from the friend UI's data and redraws the friend UI. Other error codes and
 * unparsable responses go to the error manager.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultFriendReject
{
    public NGCWCFWebResultFriendReject() { }

	public int		ErrorCode		{get; set;}
}

public class NGCWCFWebFriendReject : FLWCFWeb
{
	private string	friendCharacterUID;

	public NGCWCFWebFriendReject( string friendCharacterUID_ )
	{
		friendCharacterUID = friendCharacterUID_;
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		form.Add( "FriendCharacterUID", friendCharacterUID );

		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultFriendReject result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendReject>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				// Uses the UID from construction, since the response holds only ErrorCode.
				LobbyMgr.root.UI_Friend.ChaFriend.Reject( friendCharacterUID );
				LobbyMgr.root.UI_Friend.Show();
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
