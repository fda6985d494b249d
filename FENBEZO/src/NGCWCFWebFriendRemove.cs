/*
 * Removes one friend by character UID. On a success response it deletes the friend from the friend
 * UI's data, redraws that UI and records an erasure statistic. Other error codes and unparsable
 * responses go to the error manager.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultFriendRemove
{
    public NGCWCFWebResultFriendRemove() { }

	public int		ErrorCode		{get; set;}
}

public class NGCWCFWebFriendRemove : FLWCFWeb
{
	private string	friendCharacterUID;

	public NGCWCFWebFriendRemove( string friendCharacterUID_ )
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
		NGCWCFWebResultFriendRemove result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendRemove>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				// The delete comes before Show, so the redrawn list no longer contains the removed
				// friend.
				LobbyMgr.root.UI_Friend.ChaFriend.DeleteFriend( friendCharacterUID );
				LobbyMgr.root.UI_Friend.Show();

				// The statistic is sent only on success, after the UI update.
				NGCStatisticsMgr.Instance.Send_Social_Friend( DefineStatistics.Social_Friend_Parameter.Friends_Erasure );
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
