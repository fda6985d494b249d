/*
 * Requests one friend's profile by character UID. On success the raw response goes to the guild
 * info window, and a friend character is created from the returned Character. The lobby then loads
 * that friend and the character info UI shows it. Last, the find-friend-info tutorial step is
 * advanced if that tutorial is the one playing.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultFriendInfo
{
    public NGCWCFWebResultFriendInfo() { }

	/// <summary>
	/// The success path hands the raw text to the guild list instead of reading this property.
	/// </summary>
	public NGCWCFWebDataGuild_Info	GuildInfo						{get; set;}
	public NGCWCFWebAPICharacterVo	Character		{get; set;}
	


	public int					ErrorCode		{get; set;}	
}

public class NGCWCFWebFriendInfo : FLWCFWeb
{
	//파라미터

	string _charUID;
    public NGCWCFWebFriendInfo(string charUID)
    {
        _charUID = charUID;
    }

    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
		form.Add("FriendCharacterUID", _charUID);
        return true;
    }

    protected override void OnSuccess( string resultText )
    {
		NGCWCFWebResultFriendInfo result = null;
		if( NGCWCFWebResult<NGCWCFWebResultFriendInfo>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				//길드정보 설정
				NGCWCFWebGuild_List.SetInfoWindowData( resultText );

				//정보가 온 상대방으로 캐릭터 생성
				NGCFriendMgr.Instance.CreateFriend(result.Character);

				//친구정보 로딩
				ComNGCSceneLobby.root.LoadFriend();
				
				//여기는 친구 정보를 서버에 요청해서 온 후 UI 쇼해주는 로직
				LobbyMgr.root.UI_ChaInfo.ShowFriendInfo();

                // Runs only after the info UI is shown, and only while the find-friend-info
                // tutorial is playing; otherwise nothing is sent to the tutorial.
                if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_FIND_FRIEND_INFO) == true)
                {                    
                    TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_FIND_FRIEND_INFO, 0);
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
