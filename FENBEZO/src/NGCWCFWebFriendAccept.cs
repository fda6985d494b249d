/*
 * Accepts a pending friend request from one character UID. After a parsed success response it
 * accepts that UID in the friend UI's data, redraws the friend UI, records an accept statistic and
 * passes the raw response to the quest-complete panel. Other error codes and unparsable responses
 * go to the error manager.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultFriendAccept
{
    public NGCWCFWebResultFriendAccept() { }

	public int		ErrorCode		{get; set;}
}

public class NGCWCFWebFriendAccept : FLWCFWeb
{
	private string	friendCharacterUID;

	public NGCWCFWebFriendAccept( string friendCharacterUID_ )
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
		NGCWCFWebResultFriendAccept result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendAccept>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				// Uses the UID stored at construction, since the response carries no friend data.
				LobbyMgr.root.UI_Friend.ChaFriend.Accept( friendCharacterUID );
				LobbyMgr.root.UI_Friend.Show();

				NGCStatisticsMgr.Instance.Send_Social_Friend( DefineStatistics.Social_Friend_Parameter.Friends_Accept );

				// Receives the whole raw response text, not the parsed result.
				BSModalDlgMgr.root.questCompletePanel.SetData( resultText );
				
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
