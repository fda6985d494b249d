using UnityEngine;

/// <summary>
/// 특별 시련 (SPECIAL) 맵의 제한 시간 표시. readyTimer 로 시간을 정하고 startTimer 부터 게임 시간으로
/// 줄어든다. 시간이 다 되면 맵을 끝낸다 (NGCInGameStoryModeMgr.StageClear).
/// </summary>
public class NGCUIInGamePanelEventMapTimer : NGCUIInGamePanel
{
	public static NGCUIInGamePanelEventMapTimer root;

	public UILabel m_TimeLabel;

	private float remainTime = 0.0f;
	private bool isPlay = false;

	public override bool OnInitializeBeforeActive()
	{
		root = this;
		return true;
	}

	void OnDestroy()
	{
		root = null;
	}

	public float RemainTime
	{
		get { return remainTime; }
	}

	public void readyTimer(int timeLimit_)
	{
		isPlay = false;
		remainTime = timeLimit_;
		UpdateLabel();
	}

	public void startTimer()
	{
		isPlay = true;
	}

	void Update()
	{
		if (!isPlay)
			return;

		remainTime -= Time.deltaTime;
		if (remainTime <= 0.0f)
		{
			remainTime = 0.0f;
			isPlay = false;
			UpdateLabel();

			NGCInGameStoryModeMgr.Instance.StageClear();
			return;
		}
		UpdateLabel();
	}

	private void UpdateLabel()
	{
		if (m_TimeLabel != null)
			m_TimeLabel.text = SolriRel.MyMath.GetElapsedTimeToStringToExceptHour(remainTime);
	}
}
