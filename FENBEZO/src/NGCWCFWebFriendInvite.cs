/*
 * Sends a friend request to one character UID. On success it always records a request statistic.
 * It updates the UI only when the lobby, its friend UI and that UI's game object are all present
 * and active. In that case it marks the UID as requested, clears the search slot's info and
 * redraws the friend UI.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultFriendInvite
{
    public NGCWCFWebResultFriendInvite() { }

	public int		ErrorCode		{get; set;}
}

public class NGCWCFWebFriendInvite : FLWCFWeb
{
	private string	friendCharacterUID;

	public NGCWCFWebFriendInvite( string friendCharacterUID_ )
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
		NGCWCFWebResultFriendInvite result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendInvite>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				// Each level is checked separately, so a closed or missing friend UI skips only
				// the UI update, not the statistic.
				if( LobbyMgr.root != null )
				{
					if( LobbyMgr.root.UI_Friend != null )
					{
						if( LobbyMgr.root.UI_Friend.gameObject.activeInHierarchy == true )
						{
							LobbyMgr.root.UI_Friend.ChaFriend.Request( friendCharacterUID );
							// Info is set to null before Show, so the redraw runs without the
							// search result.
							LobbyMgr.root.UI_Friend.FindItem.Info = null;


							LobbyMgr.root.UI_Friend.Show();
						}
					}
				}

				NGCStatisticsMgr.Instance.Send_Social_Friend( DefineStatistics.Social_Friend_Parameter.Friends_Request );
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
