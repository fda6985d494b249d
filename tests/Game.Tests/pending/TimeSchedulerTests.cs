using System.Collections.Generic;
using UnityEngine;
using Xunit;

// TimeSchedulerMgr: a result screen (NGCUIInGamePanelStageResult, UITimeSchedulePlay) plays a time
// schedule (TimeScheduleDataPrefab) under a key; each entry fires when its time after the schedule's delay
// has passed, earliest first, and the complete callback comes with the key once delay + total time is
// over. The next step of the result screen runs from that callback.
public class TimeSchedulerTests
{
	static GameObject Schedule(float delay, float total, params float[] eventTimes)
	{
		GameObject go = new GameObject("TimeSchedule");
		TimeScheduleDataPrefab data = go.AddComponent<TimeScheduleDataPrefab>();
		data.m_DelayTime = delay;
		data.m_TotalTime = total;
		foreach (float time in eventTimes)
		{
			TimeScheduleData entry = new TimeScheduleData();
			entry.type = DefineNGCGamePlay.TimeScheduler_ENTITY.EVENT;
			entry.time = time;
			data.m_DataList.Add(entry);
		}
		return go;
	}

	[Fact]
	public void Play_FiresEventsAfterDelayInTimeOrder_ThenCompletesWithKey()
	{
		TimeSchedulerMgr.Instance.init();
		GameObject root = new GameObject("AnimationRoot");
		List<string> calls = new List<string>();
		float clock = 0f;

		TimeSchedulerMgr.Instance.playTimeScheduler(7, Schedule(0.5f, 2.0f, 1.0f, 0.2f), root.transform,
			arg => calls.Add("event " + arg + " at " + clock),
			arg => calls.Add("complete " + arg + " at " + clock));

		for (int i = 0; i < 30; i++)
		{
			clock = (i + 1) * 0.1f;
			TimeSchedulerMgr.Instance.update(0.1f);
		}

		Assert.Equal(new List<string> { "event 7 at " + 0.7f, "event 7 at " + 1.5f, "complete 7 at " + 2.5f },
			calls.ConvertAll(c => c));
	}

	[Fact]
	public void TwoSchedules_CompleteInTimeOrder_AndStoppedOneNeverCompletes()
	{
		TimeSchedulerMgr.Instance.init();
		GameObject root = new GameObject("AnimationRoot");
		List<int> completed = new List<int>();

		TimeSchedulerMgr.Instance.playTimeScheduler(1, Schedule(0f, 1.0f), root.transform, null, arg => completed.Add((int)arg));
		TimeSchedulerMgr.Instance.playTimeScheduler(2, Schedule(0f, 0.4f), root.transform, null, arg => completed.Add((int)arg));
		TimeSchedulerMgr.Instance.playTimeScheduler(3, Schedule(0f, 0.6f), root.transform, null, arg => completed.Add((int)arg));
		TimeSchedulerMgr.Instance.stopTimeScheduler(3);

		for (int i = 0; i < 12; i++)
		{
			TimeSchedulerMgr.Instance.update(0.1f);
		}

		Assert.Equal(new List<int> { 2, 1 }, completed);
	}
}
