using System.Text.Json;
using UnityEngine;
using Xunit;

// Social jobs: friends (job 19).
public class SocialJobsTests
{
	// Job 19: the friend screen's list tab asks FriendList, which chains PendingInviteList; both
	// lists land in the character's friend data, then the screen's callback runs.
	[Fact]
	public void Friends_List_LoadsFriendsAndPendingInvites_ThenCallsBack()
	{
		GameWeb.Start();
		GameWeb.Replies["FriendList"] = req => "{\"_msgtype\":\"FriendList\",\"ErrorCode\":0,\"Friends\":[" +
			"{\"CharacterUID\":\"f1\",\"Name\":\"Ara\",\"Level\":12,\"Fame\":300},{\"CharacterUID\":\"f2\",\"Name\":\"Bo\",\"Level\":7}]}";
		GameWeb.Replies["PendingInviteList"] = req => "{\"_msgtype\":\"PendingInviteList\",\"ErrorCode\":0,\"Friends\":[" +
			"{\"CharacterUID\":\"p1\",\"Name\":\"Cy\",\"Level\":3,\"IsNew\":true}]}";
		bool shown = false;

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendList(() => shown = true), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_LIST);

		Assert.True(GameWeb.RunUntil(() => shown));
		NGCFriendData[] friends = NGCCharacterMgr.Instance.ChaFriend.GetList(DefineNGCGamePlay.FRIEND_TYPE.FRIEND);
		Assert.Equal(2, friends.Length);
		Assert.Contains(friends, f => f.UID == "f1" && f.f_nic == "Ara" && f.f_level == 12);
		NGCFriendData[] pending = NGCCharacterMgr.Instance.ChaFriend.GetList(DefineNGCGamePlay.FRIEND_TYPE.REQUEST);
		Assert.Single(pending);
		Assert.Equal("p1", pending[0].UID);
	}
}
