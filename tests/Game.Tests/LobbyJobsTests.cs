using System.Text.Json;
using UnityEngine;
using Xunit;

// Lobby jobs: the card dictionary (job 32) and the options (job 34).
public class LobbyJobsTests
{
	// Job 32: the card dictionary is filled from CollectionBook the first time it is opened
	// (CardDic.Initialization, at character select); the dictionary screen then reads the open
	// cards and the completion rate from it.
	[Fact]
	public void CardDictionary_Initialization_FetchesCollectionBookAndOpensCards()
	{
		GameWeb.Start();
		GameWeb.Replies["CollectionBook"] = req => "{\"_msgtype\":\"CollectionBook\",\"ErrorCode\":0,\"CollectionBook\":[3101,3102,3107]}";
		DBCardDictionary dic = NGCGameDocument.Instance.CardDic;
		dic.release();
		bool done = false;

		dic.Initialization(() => done = true);

		Assert.True(GameWeb.RunUntil(() => done));
		Assert.True(dic.DBCardSetting);
		Assert.True(dic.OpenCardDB.ContainsKey(3107));
		Assert.Equal(3, dic.OpenCardDB.Count);
		dic.calCompleteRate(4);
		Assert.Equal(75, dic.CompleteRate);
	}

	// Job 34: the friend-alarm switch of the options sends SetEnvironmentOption; the option
	// takes the new value once the server accepts it.
	[Fact]
	public void Options_FriendNotifyOff_SendsSetEnvironmentOptionAndAppliesIt()
	{
		GameWeb.Start();
		GameWeb.Replies["SetEnvironmentOption"] = req => "{\"_msgtype\":\"SetEnvironmentOption\",\"ErrorCode\":0}";
		NGCGameOption option = NGCGameDocument.Instance.Option;
		option.IsOnFriendNotify = true;

		option.TurnOnFriendNotify(false);

		Assert.True(GameWeb.RunUntil(() => !option.IsOnFriendNotify));
		Assert.False(GameWeb.LastRequest("SetEnvironmentOption").Value.GetProperty("isEnvironmentOption").GetBoolean());
	}
}
