/*
 * Plays the story-mode stage result animation through TimeSchedulerMgr, using scheduler id 99 and
 * the first m_Data entry, and calls StageClear once it completes. show readies and plays it, stop
 * cancels it and still clears the stage, and skip cancels it and jumps to the end pose without
 * clearing. The file also defines a callback entry that carries an order, and a comparer that
 * sorts these entries by that order in ascending sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;
using System;

[System.Serializable]
public class NGCUIInGamePanelResultAniData
{
	public GameObject m_TimeSchedulerData = null;
	public GameObject m_Root = null;
}

public class NGCUIInGamePanelResultAni : NGCUIInGamePanel
{

	public static NGCUIInGamePanelResultAni root;
	#region SERIALIZE
	/// <summary>
	/// True from show until skip, stop or the completion callback; isPlaying reports it.
	/// </summary>
	public	bool	m_IsPlay = false;
	#endregion

	public GameObject m_AnimationRoot;

	public NGCUIInGamePanelResultAniData[] m_Data;

	#region SERIALIZE
	public bool m_ResetUI = false;

	#endregion

	#region MONOBEHAVIOUR

	public override bool OnInitializeBeforeActive()
	{
		root = this;

		return true;
	}
	public override bool OnInitializeAfterActive()
	{
		resetUI();
		return base.OnInitializeAfterActive();
	}
	private void OnDestroy()
	{
		root = null;
	}

	/// <summary>
	/// Test_showを呼ぶとマーキーの位置を初期化して位置を変えるためにもう一回テストをしなければならない。
	/// そこでテストの状態でUpdateのためにResetUIを使うようにしました。
	/// </summary>
	private void Update()
	{
		if (m_TestMode)
		{
			Test_show();
			m_TestMode = false;
		}

		// Inspector toggle: setting it at runtime readies the animation again once, on the next
		// frame.
		if(m_ResetUI)
		{
			resetUI();
			m_ResetUI = false;
		}

	}

	#endregion



	#region MEMBER FUNCTION

	public void SetValue (NGCInGameStoryModeMgr inGameMgr)
	{

	}

	public void show()
	{
		m_IsPlay = true;
		resetUI();
		SetActive(true);
		// Id 99 is shared by every scheduler call here; completion runs waitAniAndNextProcess,
		// which leads to StageClear.
		TimeSchedulerMgr.Instance.playTimeScheduler( 99, m_Data[ 0 ].m_TimeSchedulerData, m_AnimationRoot.transform , null , waitAniAndNextProcess);
	}

	public void skip()
	{
		m_IsPlay = false;
		resetSchedule();
		EndUI();
	}

	public void stop()
	{
		m_IsPlay = false;
		resetSchedule();
		nextProcess();
	}

	public void nextProcess()
	{
		m_IsPlay = false;
		NGCInGameStoryModeMgr.Instance.StageClear();
	}

	public bool isPlaying()
	{
		bool ret = false;
		ret = m_IsPlay;
		return ret;
	}

	void waitAniAndNextProcess(System.Object arg_)
	{
		nextProcess();
	}

	private void stopAllAnimation()
	{
		TimeSchedulerMgr.Instance.stopTimeScheduler( 99 );
	}

	private void resetSchedule()
	{
		stopAllAnimation();
	}

	private void resetUI ()
	{
		m_Data[ 0 ].m_Root.SetActive(true);
		// Puts the schedule at its start pose, so show always replays from the beginning.
		TimeSchedulerMgr.Instance.readyTimeScheduler( 99, m_Data[ 0 ].m_TimeSchedulerData, m_AnimationRoot.transform);
	}

	private void EndUI()
	{
		stopAllAnimation();
		// Stops first, then moves the schedule to its end pose, so a skip shows the final frame.
		TimeSchedulerMgr.Instance.endTimeScheduler( 99, m_Data[ 0 ].m_TimeSchedulerData, m_AnimationRoot.transform);
	}

	private void Test_show()
	{
		resetUI();
		TimeSchedulerMgr.Instance.playTimeScheduler( 99, m_Data[ 0 ].m_TimeSchedulerData, m_AnimationRoot.transform , null , null);
	}

	#endregion
}

public class NGCStoryResultProcessData
{
	public int pOrder;
	public DelegateObjectFunc cbFunc;

	public NGCStoryResultProcessData(int pOrder_, DelegateObjectFunc cbFunc_)
	{
		pOrder = pOrder_;
		cbFunc = cbFunc_;
	}
}

public class NGCStoryResultProcessDataComparer : IComparer<NGCStoryResultProcessData>
{
	public int Compare(NGCStoryResultProcessData x, NGCStoryResultProcessData y)
	{
		// Sorts ascending by pOrder. Equal orders return 0, so List.Sort keeps no fixed order
		// among them.
		if (x.pOrder > y.pOrder) return 1;
		else if (x.pOrder < y.pOrder) return -1;
		return 0;
	}
}
