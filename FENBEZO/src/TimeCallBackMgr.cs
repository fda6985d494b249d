using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 시간 (초, 실제 시간) 또는 프레임 수가 지난 뒤에 콜백을 한번 부른다.
/// target 을 준 경우 그 오브젝트가 없어졌으면 부르지 않는다.
/// </summary>
public class TimeCallBackMgr : MonoBehaviour
{
	private static TimeCallBackMgr instance = null;

	public static TimeCallBackMgr Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("TimeCallBackMgr");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<TimeCallBackMgr>();
			}
			return instance;
		}
	}

	private class Process
	{
		public bool byFrame;
		public float endTime;
		public int endFrame;
		public DelegateObjectFunc func;
		public object arg;
		public bool hasTarget;
		public GameObject target;
	}

	private List<Process> processList = new List<Process>();
	private int frameCount = 0;

	public void setProcess(float time_, DelegateObjectFunc func_, object arg_, GameObject target_)
	{
		Process p = new Process();
		p.byFrame = false;
		p.endTime = Time.realtimeSinceStartup + time_;
		p.func = func_;
		p.arg = arg_;
		p.hasTarget = (target_ != null);
		p.target = target_;
		processList.Add(p);
	}

	public void setProcessByFrame(int frame_, DelegateObjectFunc func_, object arg_ = null)
	{
		Process p = new Process();
		p.byFrame = true;
		p.endFrame = frameCount + frame_;
		p.func = func_;
		p.arg = arg_;
		processList.Add(p);
	}

	void Update()
	{
		frameCount++;
		float now = Time.realtimeSinceStartup;

		Process[] list = processList.ToArray();
		for (int i = 0; i < list.Length; i++)
		{
			Process p = list[i];
			bool isTime = p.byFrame ? (frameCount >= p.endFrame) : (now >= p.endTime);
			if (!isTime)
				continue;

			processList.Remove(p);
			if (p.hasTarget && p.target == null)
				continue;
			if (p.func != null)
				p.func(p.arg);
		}
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
