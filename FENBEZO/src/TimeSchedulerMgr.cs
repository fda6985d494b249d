using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 키 별로 TimeScheduler 를 들고 준비/재생/정지/끝 상태를 처리하고,
/// 재생중인 스케쥴러들의 시간을 매 프레임 흘려준다 (실제 시간 기준, timeScale 과 무관).
/// </summary>
public class TimeSchedulerMgr
{
	private static volatile TimeSchedulerMgr instance;

	public static TimeSchedulerMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TimeSchedulerMgr();
			}
			return instance;
		}
	}

	private TimeSchedulerMgr()
	{
	}

	private Dictionary<int, TimeScheduler> schedulerDic = new Dictionary<int, TimeScheduler>();
	private List<TimeScheduler> playList = new List<TimeScheduler>();
	private GameObject runnerGO = null;

	//! 프레임 마다 TimeSchedulerMgr.update 를 부른다.
	private class Runner : MonoBehaviour
	{
		private float lastTime;

		void Start()
		{
			lastTime = Time.realtimeSinceStartup;
		}

		void Update()
		{
			float now = Time.realtimeSinceStartup;
			float delta = now - lastTime;
			lastTime = now;
			TimeSchedulerMgr.Instance.update(delta);
		}
	}

	public void init()
	{
		foreach (TimeScheduler scheduler in schedulerDic.Values)
		{
			scheduler.stop();
		}
		schedulerDic.Clear();
		playList.Clear();
	}

	private TimeScheduler Get(int key_)
	{
		TimeScheduler scheduler = null;
		if (!schedulerDic.TryGetValue(key_, out scheduler))
		{
			scheduler = new TimeScheduler();
			schedulerDic.Add(key_, scheduler);
		}
		return scheduler;
	}

	public void readyTimeScheduler(int key_, GameObject timeScheduleData_, Transform animationRoot_)
	{
		TimeScheduler scheduler = Get(key_);
		scheduler.init(key_, timeScheduleData_, animationRoot_, null, null, null);
		scheduler.ready();
	}

	public void endTimeScheduler(int key_, GameObject timeScheduleData_, Transform animationRoot_)
	{
		TimeScheduler scheduler = Get(key_);
		scheduler.init(key_, timeScheduleData_, animationRoot_, null, null, null);
		scheduler.end();
	}

	public void playTimeScheduler(int key_, GameObject timeScheduleData_, Transform animationRoot_, DelegateObjectFunc eventFunc_, DelegateObjectFunc completeFunc_)
	{
		TimeScheduler scheduler = Get(key_);
		scheduler.init(key_, timeScheduleData_, animationRoot_, eventFunc_, completeFunc_, null);
		scheduler.play();
	}

	public void stopTimeScheduler(int key_)
	{
		TimeScheduler scheduler = null;
		if (schedulerDic.TryGetValue(key_, out scheduler))
		{
			scheduler.stop();
		}
	}

	public void AddPlay(TimeScheduler scheduler_)
	{
		if (!playList.Contains(scheduler_))
		{
			playList.Add(scheduler_);
		}

		if (runnerGO == null)
		{
			runnerGO = new GameObject("TimeSchedulerMgr");
			Object.DontDestroyOnLoad(runnerGO);
			runnerGO.AddComponent<Runner>();
		}
	}

	public void RemovePlay(TimeScheduler scheduler_)
	{
		playList.Remove(scheduler_);
	}

	//! 재생중인 스케쥴러들의 시간을 흘린다.
	public void update(float deltaTime_)
	{
		TimeScheduler[] list = playList.ToArray();
		for (int i = 0; i < list.Length; i++)
		{
			list[i].update(deltaTime_);
		}
	}
}
