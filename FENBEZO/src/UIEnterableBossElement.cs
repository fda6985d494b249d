/*
 * Shows one open world-boss room in a list. Apply fills the icon, name, creator, new mark and
 * difficulty stars once, and Update redraws the countdown and the clear/fail icons every frame
 * against the app's shared base time. Apply converts DeleteTime from a server Unix timestamp into
 * a DateTime tick count in place, so the per-frame code expects Apply to have run first. A row
 * click sends the character UID to msgObject, and the join-log button asks the web manager for the
 * join list. Both clicks also report to the tutorial manager when its matching step is playing.
 */
using UnityEngine;

public class UIEnterableBossElement : MonoBehaviour
{
	public UILabel m_BossName;
	public UILabel m_RemainTime;
	public UILabel m_CreatorName;
	public UISprite m_BossIcon;
	public UISprite m_FailIcon;
	public UISprite m_ClearIcon;
	public UISprite m_BackPanel;
	public UISprite m_NewIcon;
	public UISprite[] m_Difficulty;
	public string[] m_DifficultyIconName;
	
	/// <summary>
	/// Once a frame paints the remaining-time label with this colour, nothing in this class
	/// restores the earlier colour, because ApplyRemainTime only sets the colour when isMiss is
	/// true.
	/// </summary>
	public Color m_TimeMissColor = Color.white;
	
	private GameObject m_MsgObject = null;
	
	private string m_CharUID = null;
	/// <summary>
	/// Apply rewrites DeleteTime inside this object, so other holders of the same instance see the
	/// converted tick value.
	/// </summary>
	private NGCWCFWebAPIWorldBossInfoVo m_WorldBossInfo = null;
	
	//================================================================================
	//	MsgObject
	//================================================================================
	public GameObject msgObject
	{
		get { return m_MsgObject; }
		set { m_MsgObject = value;}
	}
	
	//================================================================================
	//	CharUID
	//================================================================================
	public string charUID
	{
		get { return m_CharUID; }
		set { m_CharUID = value;}
	}

	//================================================================================
	//	WorldBossRoomInfo
	//================================================================================
	public NGCWCFWebAPIWorldBossInfoVo worldBossInfo
	{
		get { return m_WorldBossInfo; }
		set { m_WorldBossInfo = value;}
	}
	
	//================================================================================
	//	IsFinish
	//================================================================================
	public bool IsFinish()
	{
		// Returns true when there is no info or when DeleteTime is at or before the base tick. For
		// example, DeleteTime 500 and base 500 give remainTick 0, so the room counts as finished.
		if(worldBossInfo != null)
		{
			long baseTick = ComNGCApp.root.BaseTime.Tick;
			long remainTick = worldBossInfo.DeleteTime - baseTick;
			
			if(remainTick > 0)
				return false;
		}
		return true;
	}
	
	
	//================================================================================
	//	Unity
	//================================================================================
	void Update()
	{
		UpdateTime();
		UpdateStateIcon();
	}
	
	//================================================================================
	//	Update
	//================================================================================
	void UpdateTime()
	{
		if(worldBossInfo != null)
		{
			long baseTick = ComNGCApp.root.BaseTime.Tick;
			long remainTick = worldBossInfo.DeleteTime - baseTick;
			
			// Only the Hours, Minutes and Seconds parts of the span are used, so whole days are
			// dropped: 26 hours remaining shows as 2 hours.
			System.TimeSpan span = new System.TimeSpan(remainTick);

			int hour = 0;
			int minute = 0;
			int second = 0;
				
			// A negative remainder leaves all three parts at zero, which also triggers the miss
			// colour below.
			if(remainTick >= 0) 
			{
				hour = span.Hours;
				minute = span.Minutes;
				second = span.Seconds;
			}
			
			bool isMiss = false;
			
			//최대 도전횟수 도달
			NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
			// The room has used up its allowed tries when TryCount reaches the map's
			// WBEnterAbleCnt, for example 5 of 5.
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
	
	void UpdateStateIcon()
	{
		// Runs every frame after expiry. The room counts as cleared when EntireRetainCount reaches
		// the map's WBMissionSuccessCnt, and shows the fail icon when the map is missing. The new
		// mark is hidden in both cases.
		if(worldBossInfo.DeleteTime <= ComNGCApp.root.BaseTime.Tick)
		{
			bool isClear = false;
			NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
			if(map != null)
			{
				isClear = worldBossInfo.EntireRetainCount >= map.DBMap.WBMissionSuccessCnt ? true : false;
			}
			
			ApplyStateIcon(isClear);
			ApplyNewIcon(false);
		}
	}
	
	//================================================================================
	//	Interface
	//================================================================================
	public void SelectElement()
	{
	}
	
	public void UnselectElement()
	{
	}
	
	public void Apply()
	{
		if(worldBossInfo != null)
		{
			NGCDBMonsterBoss monsterBoss = UIWorldBossMode.GetBossDB(worldBossInfo.MapID);
			if(monsterBoss != null)
			{
				//서버 틱을 기록하면 화면 갱신시에 시간이 흐른다.
				//서버 틱이용은 그 갱신 스크립트에 맡기고 최초시간으로 갱신하도록 한다.
				worldBossInfo.DeleteTime = ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(worldBossInfo.DeleteTime);
				ApplyBossIcon(monsterBoss.FACE_UI);
				ApplyBossName(monsterBoss.NAME_TEXT_ID);
			}
			
			ApplyCreatorName(worldBossInfo.CharacterName);
			ApplyNewIcon(worldBossInfo.IsNew);
			
			NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
			if(map != null)
			{
				ApplyDifficulty(map.DBMap.MapDesTextID);
			}
		}
		
		// All three state sprites start hidden, and UpdateStateIcon turns them back on once the
		// deletion time has passed.
		if(m_ClearIcon != null) m_ClearIcon.enabled = false;
		if(m_FailIcon != null) m_FailIcon.enabled = false;
		if(m_BackPanel != null) m_BackPanel.enabled = false;
	}
	
	void ApplyBossIcon(string iconName)
	{
		if(m_BossIcon != null)
			m_BossIcon.spriteName = string.Format("{0}_S",iconName);
	}
	
	void ApplyBossName(int textID)
	{
		if(m_BossName != null)
			m_BossName.text = SolriRel.FLLocalizeMgr.Instance.Find(textID);
	}
	
	void ApplyNewIcon(bool isNew)
	{
		if(m_NewIcon != null)
			m_NewIcon.enabled = isNew;
	}
	
	void ApplyStateIcon(bool isClear)
	{
		if(isClear)
		{
			if(m_ClearIcon != null) m_ClearIcon.enabled = true;
			if(m_FailIcon != null) m_FailIcon.enabled = false;
			if(m_BackPanel != null) m_BackPanel.enabled = true;
		}
		else
		{
			if(m_ClearIcon != null) m_ClearIcon.enabled = false;
			if(m_FailIcon != null) m_FailIcon.enabled = true;
			if(m_BackPanel != null) m_BackPanel.enabled = true;
		}
	}
	
	void ApplyRemainTime(int hour, int minute, int second, bool isMiss)
	{
		if(m_RemainTime != null)
		{
			m_RemainTime.text = DefineNGCGamePlay.TO_TIME(new System.TimeSpan(hour,minute,second));
			
			if(isMiss)
			{
				m_RemainTime.color = m_TimeMissColor;
			}
		}
	}
	
	void ApplyCreatorName(string name)
	{
		if(m_CreatorName != null)
			m_CreatorName.text = name;
	}
	
	/// <summary>
	/// Draws a five-slot star row from a rating in half-star steps. All five slots start with icon
	/// name 0, then difficulty/2 slots get full icon 1, and an odd rating adds half icon 2. For
	/// example, 7 gives three full stars, one half star at index 3 and one empty slot. This needs
	/// at least five sprites and three icon names, and fits ratings up to 10.
	/// </summary>
	void ApplyDifficulty(int difficulty)
	{
		for(int i=0; i<5; i++)
		{
			//배경 별 아이콘 세팅
			m_Difficulty[i].spriteName = m_DifficultyIconName[0];
		}
		
		//난이도에 따른 별 아이콘 세팅
		if(difficulty > 0)
		{
			int index = 0;
			
			for(int i=0; i<difficulty/2; i++)
			{
				m_Difficulty[index].spriteName = m_DifficultyIconName[1];
				index ++;
			}
			
			if(difficulty%2 > 0)
			{
				m_Difficulty[index].spriteName = m_DifficultyIconName[2];
			}
		}
	}
	
	//================================================================================
	//	Event
	//================================================================================
	void OnElementClick()
	{
		if(m_MsgObject != null)
		{
			// DontRequireReceiver means a msgObject with no OnElementClick handler is skipped
			// without an error.
			m_MsgObject.SendMessage("OnElementClick",charUID, SendMessageOptions.DontRequireReceiver);
			if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_WORLDBOSS_LIST))
			{
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_WORLDBOSS_LIST, 0);
			}
		}
	}

	void OnJoinLogClick()
	{
		// The join list request is keyed by the room creator's UID, the world boss UID and the map
		// ID.
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebWorldBossJoinList(worldBossInfo.CharacterUID, worldBossInfo.WorldBossUID, worldBossInfo.MapID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.WORLD_BOSS_JOIN_LIST);
	
		if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_WORLDBOSS_JOINLOG))
		{
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_WORLDBOSS_JOINLOG, 0);
		}
	}
}
