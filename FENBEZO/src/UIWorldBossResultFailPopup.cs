/*
 * Result popup for an ended world boss room that did not reach its clear count. The caller sets
 * worldBossInfo, calls Apply, then EnablePopup. Apply fills the required success count from the
 * map record and the player's and total counts from the server record. It skips every label if the
 * info or the map is missing.
 */
using UnityEngine;

public class UIWorldBossResultFailPopup : UI_ActionControl_Popup
{
	public UILabel m_ClearTerms;
	public UILabel m_TotalAchievementCount;
	public UILabel m_MyAchievementCount;
	
	private NGCWCFWebAPIWorldBossInfoVo m_WorldBossInfo;
	
	public NGCWCFWebAPIWorldBossInfoVo worldBossInfo { get { return m_WorldBossInfo; } set { m_WorldBossInfo = value; } }
	
	//===============================================================================//

	public void EnablePopup()
	{
		gameObject.SetActive(true);
	}

	public void DisablePopup()
	{
		gameObject.SetActive(false);
	}

	public void Apply()
	{
		if(worldBossInfo != null)
		{
			NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
			if(map != null)
			{
				ApplyClearTerms(map.DBMap.WBMissionSuccessCnt);
				ApplyMyAchievementCount(worldBossInfo.SuccessCount);
				// EntireRetainCount is the value UIWorldBossMain compares with WBMissionSuccessCnt
				// when choosing this popup.
				ApplyTotalAchievementCount(worldBossInfo.EntireRetainCount);
			}
		}
	}

	// 클리어 조건
	private void ApplyClearTerms(int successCount)
	{
		m_ClearTerms.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.WorldBoss_Mission_Success_Count, new object[] {successCount});
	}
	
	// 보스 처치에 기여한 총 횟수
	private void ApplyTotalAchievementCount(int totalAchievementCount)
	{
		m_TotalAchievementCount.text = totalAchievementCount.ToString();
	}

	// 자신이 보스 공략에 성공한 횟수
	private void ApplyMyAchievementCount(int myAchievementCount)
	{
		m_MyAchievementCount.text = myAchievementCount.ToString();
	}

	protected override void Close()
	{
		DisablePopup();
	}
}
