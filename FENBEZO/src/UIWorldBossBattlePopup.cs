/*
 * Shows the details of a chosen world-boss room before battle: image, name, target damage, counts,
 * clear terms, reward, stars and a live countdown. Most Apply helpers write each value twice, once
 * to this popup and once to the battle-ready panel reached through LobbyMgr.root, so both show the
 * same room. In m_WorldBossLabels, index 0 holds the rate, 1 the achievement count, 2 the clear
 * terms, 3 the damage, 5 the name and 6 the time. worldBossInfo must be set before Apply and
 * before Update reads it.
 */
using UnityEngine;

public class UIWorldBossBattlePopup : UI_ActionControl_Popup
{
	public UILabel m_BossName;
	public UILabel m_ClearTerms;
	public UILabel m_TargetDamage;
	public UILabel m_AchievementRate;
	public UILabel m_AchievementCount;
	public UILabel m_AdmittanceCount;
	public UILabel m_RemainTime;
	
	public UITexture m_BossImg;
	
	public UI_ItemInfo m_ItemInfo;
	public UISprite[] m_Difficulty;
	public string[] m_DifficultyIconName;
	
	public Color m_TimeMissColor =  Color.white;
	
	/// <summary>
	/// Stays null until the first ApplyRemainTime stores the label's starting colour, which later
	/// frames restore when the miss condition ends.
	/// </summary>
	Color? m_TimeNormalColor = null;
	
	GameObject m_MsgObject = null;
	
	NGCWCFWebAPIWorldBossInfoVo m_WorldBossInfo = null;
	
	//================================================================================
	//	MsgObject
	//================================================================================
	public GameObject msgObject
	{
		set { m_MsgObject = value;}
		get { return m_MsgObject; }
	}
	
	//================================================================================
	//	WorldBossInfo
	//================================================================================
	public NGCWCFWebAPIWorldBossInfoVo worldBossInfo
	{
		get { return m_WorldBossInfo; }
		set { m_WorldBossInfo = value;}
	}
	
	//================================================================================
	// Treatment
	//================================================================================
	void Update()
	{
		UpdateTime();
	}
	
	//================================================================================
	// UpdateTime
	//================================================================================
	void UpdateTime()
	{
		if(worldBossInfo != null)
		{
			long baseTick = ComNGCApp.root.BaseTime.Tick;
			// DeleteTime is compared directly against the base tick, so it must already be a tick
			// count and not the server's Unix timestamp.
			long remainTick = worldBossInfo.DeleteTime - baseTick;
			
			// Whole days are dropped here just as in the list row, because only the Hours, Minutes
			// and Seconds parts are read.
			System.TimeSpan span = new System.TimeSpan(remainTick);

			int hour = 0;
			int minute = 0;
			int second = 0;
				
			if(remainTick >= 0) 
			{
				hour = span.Hours;
				minute = span.Minutes;
				second = span.Seconds;
			}
			
			bool isMiss = false;
			
			//최대 도전횟수 도달
			NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
			if(map != null && worldBossInfo.TryCount >= map.DBMap.WBEnterAbleCnt)
			{
				isMiss = true;
			}
			
			//방 삭제되기 직전
			if(hour == 0 && minute == 0 && second == 0)
			{
				isMiss = true;
			}			

			ApplyRemainTime(hour, minute, second, isMiss);
		}
	}
	
	//================================================================================
	// Event
	//================================================================================
	public void OnOK()
	{
		if(m_MsgObject != null)
		{
			// The ready message carries no argument, so the receiver must already know which room
			// this popup shows.
			m_MsgObject.SendMessage("OnBattleReady",SendMessageOptions.DontRequireReceiver);
			
			if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_WORLDBOSS_READY))
			{
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_WORLDBOSS_READY, 0);
			}
		}
	}
	
	/// <summary>
	/// Closing only deactivates the object, so the popup and its fields survive for the next
	/// EnablePopup.
	/// </summary>
	protected override void Close ()
	{
		DisablePopup();
	}
	
	//================================================================================
	// Interface
	//================================================================================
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
		NGCDBMonsterBoss monsterBoss = UIWorldBossMode.GetBossDB(worldBossInfo.MapID);
		if(monsterBoss != null)
		{
			ApplyBossImg(monsterBoss.FACE_UI);
			ApplyBossName(monsterBoss.NAME_TEXT_ID);
			// The target damage row shows the boss record's HP.
			ApplyTargetDamage(monsterBoss.HP);
		}
		
		NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
		if(map != null)
		{
			// The map-based rows are updated only when the map exists; otherwise they keep
			// whatever the previous Apply wrote.
			ApplyAchievementCount(worldBossInfo.SuccessCount, map.DBMap.WBEnterAbleCnt);
			ApplyAdmittanceCount(worldBossInfo.TryCount, map.DBMap.WBEnterAbleCnt);
			ApplyAchievementRate(worldBossInfo.EntireRetainCount, map.DBMap.WBMissionSuccessCnt);
			ApplyClearTerms(map.DBMap.WBMissionSuccessCnt);
			ApplyRewardItem(map.DBMap.ClearRewardSetID);
			ApplyDifficulty(map.DBMap.MapDesTextID);
		}
	}
	
	void ApplyBossImg(string imgName)
	{
		// The large image uses the face name plus "_L" and is loaded through the world-boss
		// texture loader.
		LobbyMgr.root.Texture_Loader_WorldBoss.SetTexture(string.Format("{0}_L",imgName), m_BossImg, null);
	}
	
	void ApplyBossName(int textID)
	{
		m_BossName.text = SolriRel.FLLocalizeMgr.Instance.Find(textID);
		
		LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_WorldBossLabels[5].text
				= SolriRel.FLLocalizeMgr.Instance.Find(textID);
	}
	
	void ApplyClearTerms(int successCount)	
	{
		m_ClearTerms.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.WorldBoss_Mission_Success_Count,successCount);
		
		LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_WorldBossLabels[2].text
				= SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.WorldBoss_Mission_Success_Count,successCount);
	}
		
	void ApplyTargetDamage(int targetDamage)
	{
		m_TargetDamage.text = targetDamage.ToString();
		
		LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_WorldBossLabels[3].text
								= targetDamage.ToString();
	}
	
	void ApplyAchievementCount(int curAchievementCount, int achievementCount)
	{
		m_AchievementCount.text = string.Format("{0}/{1}",curAchievementCount,achievementCount);
		
		LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_WorldBossLabels[1].text
				= string.Format("{0}/{1}",curAchievementCount,achievementCount);
	}
	
	void ApplyAchievementRate(int curSuccessCount  ,int successCount)
	{
		m_AchievementRate.text = string.Format("{0}/{1}",curSuccessCount,successCount);
		
		LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_WorldBossLabels
				[0].text = string.Format("{0}/{1}",curSuccessCount,successCount);
	}
	
	void ApplyAdmittanceCount(int curAdmittanceCount, int admittanceCount)
	{
		// Shows remaining entries rather than used ones. With a cap of 5 and 2 tries the label
		// reads "3/5". This row is not mirrored to the battle-ready panel.
		m_AdmittanceCount.text = string.Format("{0}/{1}",admittanceCount - curAdmittanceCount, admittanceCount);
	}
	
	void ApplyRemainTime(int hour,int minute,int second,bool isMiss)
	{
		m_RemainTime.text = DefineNGCGamePlay.TO_TEXT_TIME(new System.TimeSpan(hour,minute,second));
		
		// The colour is captured once, before any miss colour can be applied, so the restore below
		// returns to the designer-set colour.
		if(m_TimeNormalColor == null)
			m_TimeNormalColor = m_RemainTime.color;
		
		if(isMiss)
		{
			m_RemainTime.color = m_TimeMissColor;
		}
		else
		{
			m_RemainTime.color = m_TimeNormalColor.Value;
		}
		
		LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_WorldBossLabels[6].text
					= DefineNGCGamePlay.TO_TEXT_TIME(new System.TimeSpan(hour,minute,second));
	}
	
	void ApplyRewardItem(int rewardSetID)
	{
		// Only the first item of the reward set is shown, with its Min amount. When the set is
		// missing or empty, both item displays keep their previous data.
		DBRewardSet db = NGCDataMgr.Instance.DBNRewardSetDic.Get(rewardSetID);
		if(db != null && db.Items.Count > 0)
		{
			if(m_ItemInfo != null)
			{
				m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon,
				                       (DefineNGCGamePlay.E_REWARD_TYPE)db.Items[0].Type,
				                       db.Items[0].ItemID,
				                       db.Items[0].Min,
				                       null);
			}
			
			LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon,
						                       (DefineNGCGamePlay.E_REWARD_TYPE)db.Items[0].Type,
						                       db.Items[0].ItemID,
						                       db.Items[0].Min,
						                       null);
		}
	}
	
	/// <summary>
	/// Applies the same five-slot half-star scheme to this popup and to the battle-ready panel in
	/// step, so both must hold at least five sprites.
	/// </summary>
	void ApplyDifficulty(int difficulty)
	{
		for(int i=0; i<5; i++)
		{
			//배경 별 아이콘 세팅
			m_Difficulty[i].spriteName = m_DifficultyIconName[0];
			LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_Difficulty[i].spriteName = m_DifficultyIconName[0];
		}
		
		//난이도에 따른 별 아이콘 세팅
		if(difficulty > 0)
		{
			int index = 0;
			
			for(int i=0; i<difficulty/2; i++)
			{
				m_Difficulty[index].spriteName = m_DifficultyIconName[1];
				LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_Difficulty[index].spriteName = m_DifficultyIconName[1];
				index ++;
			}
			
			if(difficulty%2 > 0)
			{
				m_Difficulty[index].spriteName = m_DifficultyIconName[2];
				LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_Difficulty[index].spriteName = m_DifficultyIconName[2];
			}
		}
	}
}
