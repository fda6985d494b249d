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
		int step = 0;

		// delay 0.5 s, entries at 1.0 s and 0.25 s, total 2 s; frames of 0.25 s.
		TimeSchedulerMgr.Instance.playTimeScheduler(7, Schedule(0.5f, 2.0f, 1.0f, 0.25f), root.transform,
			arg => calls.Add("event " + arg + " at frame " + step),
			arg => calls.Add("complete " + arg + " at frame " + step));

		for (step = 1; step <= 12; step++)
		{
			TimeSchedulerMgr.Instance.update(0.25f);
		}

		Assert.Equal(new List<string> { "event 7 at frame 3", "event 7 at frame 6", "complete 7 at frame 10" }, calls);
	}

	[Fact]
	public void TwoSchedules_CompleteInTimeOrder_AndStoppedOneNeverCompletes()
	{
		TimeSchedulerMgr.Instance.init();
		GameObject root = new GameObject("AnimationRoot");
		List<int> completed = new List<int>();

		TimeSchedulerMgr.Instance.playTimeScheduler(1, Schedule(0f, 1.0f), root.transform, null, arg => completed.Add((int)arg));
		TimeSchedulerMgr.Instance.playTimeScheduler(2, Schedule(0f, 0.5f), root.transform, null, arg => completed.Add((int)arg));
		TimeSchedulerMgr.Instance.playTimeScheduler(3, Schedule(0f, 0.75f), root.transform, null, arg => completed.Add((int)arg));
		TimeSchedulerMgr.Instance.stopTimeScheduler(3);

		for (int i = 0; i < 6; i++)
		{
			TimeSchedulerMgr.Instance.update(0.25f);
		}

		Assert.Equal(new List<int> { 2, 1 }, completed);
	}
}
