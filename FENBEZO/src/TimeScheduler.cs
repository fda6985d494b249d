using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 타임 스케쥴 (TimeScheduleDataPrefab) 하나를 재생한다.
/// ready/end 는 각 오브젝트를 저장된 시작/끝 상태로 놓고, play 후에는 m_DelayTime + data.time 이 된
/// 항목부터 시간 순서대로 처리 (애니, 이벤트, 트윈, 사운드) 하고, m_DelayTime + m_TotalTime 이 지나면
/// 완료 콜백을 key 와 함께 부른다. 시간은 TimeSchedulerMgr 가 update 로 흘려준다.
/// </summary>
public class TimeScheduler
{
	private int key;
	private TimeScheduleDataPrefab data = null;
	private Transform animationRoot = null;

	private DelegateObjectFunc eventFunc = null;
	private DelegateObjectFunc completeFunc = null;
	private DelegateObjectFunc readyFunc = null;

	private bool isPlay = false;
	private float elapsedTime = 0.0f;
	private bool[] processed = null;

	private static Dictionary<DefineNGCGamePlay.TimeScheduler_ENTITY, TimeScheduleEntity> entityDic = null;

	public TimeScheduler()
	{
		if (entityDic == null)
		{
			entityDic = new Dictionary<DefineNGCGamePlay.TimeScheduler_ENTITY, TimeScheduleEntity>();
			entityDic.Add(DefineNGCGamePlay.TimeScheduler_ENTITY.ANIMATION, new TimeScheduleEntityAni());
			entityDic.Add(DefineNGCGamePlay.TimeScheduler_ENTITY.EVENT, new TimeScheduleEntityEvt());
			entityDic.Add(DefineNGCGamePlay.TimeScheduler_ENTITY.TWEEN_POSITION, new TimeScheduleEntityTweenPos());
			entityDic.Add(DefineNGCGamePlay.TimeScheduler_ENTITY.TWEEN_COLOR, new TimeScheduleEntityTweenColor());
			entityDic.Add(DefineNGCGamePlay.TimeScheduler_ENTITY.TWEEN_SCALE, new TimeScheduleEntityTweenScale());
			entityDic.Add(DefineNGCGamePlay.TimeScheduler_ENTITY.UITWEENER, new TimeScheduleEntityUITweener());
			entityDic.Add(DefineNGCGamePlay.TimeScheduler_ENTITY.UISOUND, new TimeScheduleEntityUISound());
		}
	}

	public int Key
	{
		get { return key; }
	}

	public bool IsPlay
	{
		get { return isPlay; }
	}

	public void init(int key_, GameObject timeScheduleData_, Transform animationRoot_, DelegateObjectFunc eventFunc_, DelegateObjectFunc completeFunc_, DelegateObjectFunc readyFunc_)
	{
		stop();

		key = key_;
		data = (timeScheduleData_ != null) ? timeScheduleData_.GetComponent<TimeScheduleDataPrefab>() : null;
		animationRoot = animationRoot_;
		eventFunc = eventFunc_;
		completeFunc = completeFunc_;
		readyFunc = readyFunc_;
	}

	//! 시작 상태로
	public void ready()
	{
		if (data == null)
			return;

		for (int i = 0; i < data.m_DataList.Count; i++)
		{
			TimeScheduleData d = data.m_DataList[i];
			if (d.ready != null && d.ready.isSaved)
				d.ready.SetObject(GetObject(d));
		}

		if (readyFunc != null)
			readyFunc(key);
	}

	//! 끝 상태로
	public void end()
	{
		stop();
		if (data == null)
			return;

		for (int i = 0; i < data.m_DataList.Count; i++)
		{
			TimeScheduleData d = data.m_DataList[i];
			if (d.end != null && d.end.isSaved)
				d.end.SetObject(GetObject(d));
		}
	}

	public void play()
	{
		if (data == null)
		{
			if (completeFunc != null)
				completeFunc(key);
			return;
		}

		elapsedTime = 0.0f;
		processed = new bool[data.m_DataList.Count];
		isPlay = true;

		TimeSchedulerMgr.Instance.AddPlay(this);
		update(0.0f);
	}

	public void stop()
	{
		if (!isPlay)
			return;

		isPlay = false;
		TimeSchedulerMgr.Instance.RemovePlay(this);
	}

	//! 시간 진행: 때가 된 항목을 시간 순서대로 처리
	public void update(float deltaTime_)
	{
		if (!isPlay)
			return;

		elapsedTime += deltaTime_;
		float playTime = elapsedTime - data.m_DelayTime;

		while (isPlay)
		{
			int next = -1;
			for (int i = 0; i < data.m_DataList.Count; i++)
			{
				if (processed[i] || data.m_DataList[i].time > playTime)
					continue;
				if (next == -1 || data.m_DataList[i].time < data.m_DataList[next].time)
					next = i;
			}
			if (next == -1)
				break;

			processed[next] = true;
			TimeScheduleEntity entity = null;
			if (entityDic.TryGetValue(data.m_DataList[next].type, out entity))
				entity.process(this, next);
		}

		if (isPlay && playTime >= data.m_TotalTime)
		{
			stop();
			if (completeFunc != null)
				completeFunc(key);
		}
	}

	#region entity process
	public void playAnimation(int index_)
	{
		TimeScheduleData d = data.m_DataList[index_];
		GameObject obj = GetObject(d);
		if (obj == null)
			return;

		Animation ani = obj.GetComponent<Animation>();
		if (ani == null)
			return;

		if (string.IsNullOrEmpty(d.argument1))
		{
			ani.Play();
		}
		else
		{
			ani[d.argument1].speed = d.aniSpeed;
			ani.Play(d.argument1);
		}
	}

	public void sendEvent(int index_)
	{
		if (eventFunc != null)
			eventFunc(key);
	}

	public void playTweenPosition(int index_)
	{
		TimeScheduleData d = data.m_DataList[index_];
		GameObject obj = GetObject(d);
		if (obj == null)
			return;

		obj.transform.localPosition = d.tweenFrom.position;
		TweenPosition tween = UITweener.Begin<TweenPosition>(obj, d.duration);
		tween.from = d.tweenFrom.position;
		tween.to = d.tweenTo.position;
	}

	public void playTweenColor(int index_)
	{
		TimeScheduleData d = data.m_DataList[index_];
		GameObject obj = GetObject(d);
		if (obj == null)
			return;

		TweenColor tween = UITweener.Begin<TweenColor>(obj, d.duration);
		tween.from = d.tweenFrom.color;
		tween.to = d.tweenTo.color;
	}

	public void playTweenScale(int index_)
	{
		TimeScheduleData d = data.m_DataList[index_];
		GameObject obj = GetObject(d);
		if (obj == null)
			return;

		obj.transform.localScale = d.tweenFrom.scale;
		TweenScale tween = UITweener.Begin<TweenScale>(obj, d.duration);
		tween.from = d.tweenFrom.scale;
		tween.to = d.tweenTo.scale;
	}

	public void playUITweener(int index_)
	{
		GameObject obj = GetObject(data.m_DataList[index_]);
		if (obj == null)
			return;

		UITweener[] tweens = obj.GetComponents<UITweener>();
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].Reset();
			tweens[i].PlayForward();
		}
	}

	public void playUISound(int index_)
	{
		if (ComLobbySound.root != null)
			ComLobbySound.root.Play_UI_Sound(data.m_DataList[index_].argument1);
	}
	#endregion

	private GameObject GetObject(TimeScheduleData d_)
	{
		if (animationRoot == null)
			return null;
		if (string.IsNullOrEmpty(d_.aniRootName))
			return animationRoot.gameObject;

		Transform t = animationRoot.Find(d_.aniRootName);
		return (t != null) ? t.gameObject : null;
	}
}
