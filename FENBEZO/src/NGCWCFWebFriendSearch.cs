/*
 * Looks up a character by name. A success response with no FriendInfo shows a not-found dialog and
 * ends the search as failed. Otherwise it calls Request on the found UID, shows the character in
 * the search slot as a recommendation, ends the search as successful and redraws the friend UI.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultFriendSearch
{
    public NGCWCFWebResultFriendSearch() { }

	public int							ErrorCode		{get; set;}
	public NGCWCFWebAPIFriendVo			FriendInfo	{get; set;}
}

public class NGCWCFWebFriendSearch : FLWCFWeb
{
	private string	searchName;

	public NGCWCFWebFriendSearch(string searchName_)
	{
		searchName = searchName_;
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		form.Add( "FriendCharacterName", searchName );
		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultFriendSearch result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendSearch>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				// A success code with null FriendInfo means no match; returning here skips every
				// step below that reads FriendInfo.
				if( result.FriendInfo == null )
				{
					// An OK-type dialog with no callbacks attached, so closing it triggers nothing
					// further.
					BSModalDlgMgr.root.ShowDlg( "not found", BSModalDlgMgr.TYPE.OK, null, null, (int)DefineBuiltInTextID.COMMON_OK, (int)DefineBuiltInTextID.COMMON_CANCEL );
                    LobbyMgr.root.UI_Friend.SearchEnd(false);
					return;
				}
				
				LobbyMgr.root.UI_Friend.ChaFriend.Request( result.FriendInfo.CharacterUID );
				LobbyMgr.root.UI_Friend.Show();
				
				// The found entry is wrapped in NGCFriendData and shown with the RECOMMEND type.
				LobbyMgr.root.UI_Friend.FindItem.Show(new NGCFriendData(result.FriendInfo), DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND);
				LobbyMgr.root.UI_Friend.SearchEnd(true);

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
