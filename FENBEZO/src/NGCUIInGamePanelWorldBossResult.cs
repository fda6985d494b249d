/*
 * Drives a boss-raid result panel whose child objects are switched on and off to show either the
 * in-play view or one outcome view. During play, ApplyInTimer and ApplyInAchievementRate refresh
 * the countdown and the goal counter. At the end, SwitchingEnableObject picks exactly one of the
 * result, clear, time-over or fail groups, and the ApplyRlt methods fill its labels. Exit asks for
 * confirmation through a modal dialog and only proceeds while the result group is active. The
 * static root points at the live panel between initialisation and destruction.
 */
using UnityEngine;

public class NGCUIInGamePanelWorldBossResult : NGCUIInGamePanel
{
	public enum DRAW_TYPE
	{
		DRAW_RESULT,
		DRAW_CLEAR,
		DRAW_TIMEOVER,
		DRAW_FAIL
	}

	/// <summary>
	/// Set in OnInitializeBeforeActive and cleared in OnDestroy, so it is null before the panel
	/// initialises and after it is destroyed.
	/// </summary>
	public static NGCUIInGamePanelWorldBossResult	root;

	public GameObject	m_InGameObject;

	public GameObject	m_ResultObject;
	public GameObject	m_ClearObject;
	public GameObject	m_TimeOverObject;
	public GameObject	m_FailObject;

	public GameObject	m_Clear;

	public UILabel		m_InAchievementRate;
	public UILabel		m_InTimer;

	public UILabel		m_RltClearTerms;
	public UILabel		m_RltTargetDamage;
	public UILabel		m_RltAccumDamage;
	public UILabel		m_RltAdmittanceCount;
	public UILabel		m_RltRemainTime;
	public UILabel		m_RltAchievementRate;
	public UILabel		m_RltBossName;

	/// <summary>
	/// m_SuccessColor and m_FailColor tint the accumulated damage label, and m_HurryUpColor tints
	/// the timer.
	/// </summary>
	public Color		m_SuccessColor;
	public Color		m_FailColor;
	public Color		m_HurryUpColor;

	public override bool OnInitializeBeforeActive()
	{
		root = this;

		return true;
	}

	public override bool OnInitializeAfterActive()
	{
		return true;
	}

	void OnDestroy()
	{
		root = null;
	}

	///////////// IN_AREA /////////////
	public void ApplyInAchievementRate(int curSuccessCount, int successCount)
	{
		if (null != m_InAchievementRate)
		{
			m_InAchievementRate.text = string.Format("{0}/{1}", curSuccessCount, successCount);
		}
	}

	public void ApplyInTimer(int timer)
	{
		if (null != m_InTimer)
		{
			// The timer is whole seconds, so 95 becomes a TimeSpan of 1 minute 35 seconds before
			// TO_TIME formats it.
			m_InTimer.text = DefineNGCGamePlay.TO_TIME(new System.TimeSpan(0, 0, timer));
			// The hurry-up colour is applied once the value drops to or below the configured
			// hurryUpSecond threshold.
			if (timer <= NGCDataMgr.Instance.DataVar.inGame.worldBossModeInfo.hurryUpSecond)
			{
				m_InTimer.color = m_HurryUpColor;
			}
		}
	}
	///////////////////////////////////

	///////////// RESULT /////////////
	public void ApplyRltClearTerms(int clearCount)
	{
		if (null != m_RltClearTerms)
		{
			// The text comes from the localisation table by numeric id, with clearCount passed in
			// as the format argument.
			m_RltClearTerms.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Ingame_WorldBoss_NeedSuccess_Count, clearCount);
		}
	}

	public void ApplyRltTargetDamage(int targetDamage)
	{
		if (null != m_RltTargetDamage)
		{
			m_RltTargetDamage.text = targetDamage.ToString();
		}
	}

	public void ApplyRltAccumDamage(int accumDamage, bool isClear)
	{
		if (null != m_RltAccumDamage)
		{
			m_RltAccumDamage.text = accumDamage.ToString();
			// The same isClear flag sets both this colour and the visibility of the m_Clear marker
			// below, so they always agree.
			m_RltAccumDamage.color = isClear ? m_SuccessColor : m_FailColor;
		}

		if (isClear)
			EnableClear();
		else
			DisableClear();
	}

	public void ApplyRltAdmittanceCount(int curAdmittanceCount, int admittanceCount)
	{
		if (null != m_RltAdmittanceCount)
		{
			m_RltAdmittanceCount.text = string.Format("{0}/{1}", curAdmittanceCount, admittanceCount);
		}
	}

	public void ApplyRltRemainTime(int hour, int minute, int second)
	{
		if (null != m_RltRemainTime)
		{
			// TimeSpan normalises overflowing parts, so (0, 90, 0) becomes 1 hour 30 minutes
			// before TO_TEXT_TIME formats it.
			m_RltRemainTime.text = DefineNGCGamePlay.TO_TEXT_TIME(new System.TimeSpan(hour, minute, second));
		}
	}

	public void ApplyRltAchievementRate(int curSuccessCount, int successCount)
	{
		if (null != m_RltAchievementRate)
		{
			m_RltAchievementRate.text = string.Format("{0}/{1}", curSuccessCount, successCount);
		}
	}

	public void ApplyRltBossName(string bossName)
	{
		if (null != m_RltBossName)
		{
			m_RltBossName.text = bossName;
		}
	}
	///////////////////////////////////


	void EnableClear()
	{
		if (null != m_Clear)
			m_Clear.SetActive(true);
	}

	void DisableClear()
	{
		if (null != m_Clear)
			m_Clear.SetActive(false);
	}


	void EnableClearObject()
	{
		if (null != m_ClearObject)
			m_ClearObject.SetActive(true);
	}

	void DisableClearObject()
	{
		if (null != m_ClearObject)
			m_ClearObject.SetActive(false);
	}


	void EnableTimeOverObject()
	{
		if (null != m_TimeOverObject)
			m_TimeOverObject.SetActive(true);
	}

	void DisableTimeOverObject()
	{
		if (null != m_TimeOverObject)
			m_TimeOverObject.SetActive(false);
	}


	void EnableResultObject()
	{
		if (null != m_ResultObject)
			m_ResultObject.SetActive(true);
	}

	void DisableResultObject()
	{
		if (null != m_ResultObject)
			m_ResultObject.SetActive(false);
	}

	public void EnableInGameObject()
	{
		if (null != m_InGameObject)
			m_InGameObject.SetActive(true);
	}

	public void DisableInGameObject()
	{
		if (null != m_InGameObject)
			m_InGameObject.SetActive(false);
	}

	void EnableFailObject()
	{
		if (null != m_FailObject)
			m_FailObject.SetActive(true);
	}

	void DisableFailObject()
	{
		if (null != m_FailObject)
			m_FailObject.SetActive(false);
	}

	public void EnablePanel()
	{
		gameObject.SetActive(true);
	}

	public void DisablePanel()
	{
		gameObject.SetActive(false);
	}

	public void SwitchingEnableObject(DRAW_TYPE type)
	{
		// The panel is enabled first, then all four groups are hidden, so at most one group is
		// left visible. A value outside the enum shows none.
		EnablePanel();

		DisableResultObject();
		DisableClearObject();
		DisableTimeOverObject();
		DisableFailObject();

		switch(type)
		{
		case DRAW_TYPE.DRAW_RESULT:
			EnableResultObject();
			break;
		case DRAW_TYPE.DRAW_CLEAR:
			EnableClearObject();
			break;
		case DRAW_TYPE.DRAW_TIMEOVER:
			EnableTimeOverObject();
			break;
		case DRAW_TYPE.DRAW_FAIL:
			EnableFailObject();
			break;
		}
	}

	public void OnExit()
	{
		// This is the OK callback of the dialog opened by ExitGame. It leaves the game only while
		// the result group is active.
		if (null != m_ResultObject && m_ResultObject.activeSelf)
		{
			NGCInGameWorldBossModeMgr.Instance.GameExit();
		}
	}

	public void ExitGame()
	{
		// The dialog is OK/Cancel with OnExit as the OK callback and no cancel callback. The
		// numeric arguments are passed through unchanged.
		BSModalDlgMgr.root.ShowDlg(
				(int)DefineBuiltInTextID.Ingame_BackButton_Press_Resultpage,
				BSModalDlgMgr.TYPE.OKCANCEL,
				new BSModalDlgMgr.DelegateFunc(OnExit),
				null,
				DefineNGCGamePlay.TEXT_ID_OK,
				DefineNGCGamePlay.TEXT_ID_Cancel);
	}

	public void OnRestart()
	{
		// Unlike exit, restart is handed straight to the mode manager without a confirmation
		// dialog.
		NGCInGameWorldBossModeMgr.Instance.GameRestart();
	}
}
