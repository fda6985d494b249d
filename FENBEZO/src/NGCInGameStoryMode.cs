using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class NGCInGameStoryMode
{
	// 선택한 맵 ( 튜토리얼 포함 )
	private NGCMap	m_SelectedMap			= null;
	// 보상 관련 DB 정보
	private NGCWCFWebRewardInfo 							m_WebDBRewardInfo		= null;
	private List<NGCInGameStoryModeMonsterInfo> 			m_AliveMonsterList 		= new List<NGCInGameStoryModeMonsterInfo>();
	private List<NGCInGameStoryModeMonsterInfo> 			m_KillMonsterList 		= new List<NGCInGameStoryModeMonsterInfo>();
	private NGCInGameStoryModeMonsterInfo					m_BossMonster			= null;
	private int m_MonDropGold						= 0;	// 몬스터 처치로 인한 Gold 드랍 갯수
	private int m_StageClearExp					= 0;
	private NGCInGameStoryModeRewardItem	m_ClearReward = null ;	/// < 스테이지 클리어 보상
	
	private List<NGCInGameStoryModeRewardItem>	m_GetItemList = new List<NGCInGameStoryModeRewardItem>();
	private List<int> 							m_GetItemPosList = new List<int>();
	
	// 획득 가능한 별의 갯수 ( 기본 1개 + 타임 미션 달성 갯수 == m_StarCnt )
	private int		m_StarCntEntry			= 0;	// 기본 스타 갯수
	private int		m_StarCnt				= 0;	// 총 획득한 별의 갯수
	
	private bool	m_IsGetStar				= false;	// 현재 게임을 클리어하면서 별을 몇개 획득했는지? true :  1개 이상 획득 , falsef : 하나도 안얻음
	private float	m_CurElapsedTime		= 0.0f;	// 현재 게임 진행 중인 시간
	private bool	m_IsGameStop			= false;	// 게임이 중지 되었는지?
	private int 	m_KilledMonCnt			= 0;	// 잡은 몬스터 숫자
	private int 	m_MaxMonCnt				= 0;	// 해당 맵의 최대 몬스터 숫자
	private bool	m_IsStageClear			= false;	// 스테이지 클리어 했는지? ( 보스 까지 잡았을때 )
	private float	m_PlayStartTime = 0;
	
	private bool 				m_IsDeadStageClearMon			= false;
	private ComBSMonster		m_ComBossMon					= null;
	
	// IsDeadStageClearMon 값에 따라서 player 를 게임 끝낼지...
	public ComBSMonster ComBossMon {
		get { return m_ComBossMon; }
		set { m_ComBossMon = value; }
	}
	// 현재 게임에서 별을 하나라도 획득했는지? true :  1개 이상 획득 , falsef : 하나도 안얻음
	public bool IsGetStar
	{
		get{ return m_IsGetStar; }
	}
	
	// 몇개의 별을 획득했는지?
	public int StarCnt
	{
		get{ return m_StarCnt; }
	}
	// 스테이지 클리어 했는지? ( 보스 까지 잡았을때 )
	public bool IsStageClear
	{
		get { return m_IsStageClear; }
	}
	// 획득한 아이템 위치
	public List<int> GetItemPosList {
		get { return m_GetItemPosList; }
	}
	// 획득한 아이템 리스트
	public List<NGCInGameStoryModeRewardItem> GetItemList {
		get { return m_GetItemList; }
	}
	// 몬스터를 잡으면서 획득한 총 골드
	public int MonDropGold {
		get { return m_MonDropGold; }
	}
	// 스테이지 클리어 했을 경우 (보스를 잡았을 경우) 획득한 총 Exp
	public int StageClearExp {
		get { return m_StageClearExp; }	
	}
	
	/// 스테이지 클리어시 획득한 보상
	public NGCInGameStoryModeRewardItem ClearReward
	{
		get { return m_ClearReward; }	
	}
	
	public bool IsGameStop
	{
		get { return m_IsGameStop; }
	}
	public bool IsDeadStageClearMon
	{
		get { return m_IsDeadStageClearMon;}
	}
	
	public string ClearTime
	{
		get{return ((int)m_CurElapsedTime).ToString();}
	}
	
	public int ClearTimeToINT
	{		
		get{return (int)m_CurElapsedTime;}
	}
	
	public string ClearTimeForClient
	{
		get{
			return MyMath.GetElapsedTimeToStringToExceptHour(m_CurElapsedTime);
		}
	}
	// 누적 플레이 시간 얻기
	public string playTime()
	{
		return MyMath.GetElapsedTimeToStringToExceptHour(Time.time - m_PlayStartTime);
	}

	public long		PlaySeconds()
	{
		return (long)(Time.time - m_PlayStartTime);
	}
	// 타이머 시간 초기화
	public void		initTimerValue()
	{
		m_CurElapsedTime = 0;
		m_PlayStartTime = Time.time;
	}
	
	// 웹에서 받아온 Dropped Item 을 Monster 들에게 분배함
	public bool SetValueOnGameEntry( NGCWCFWebResultMapStoryEntry webData , NGCMap selectedMap )
	{
		// 스테이지 보상 설정
		m_WebDBRewardInfo = new NGCWCFWebRewardInfo();
		if( SetRewardItem( webData ) == false )
		{
			// 보상 처리에 실패했습니다.
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.SERVER_DATA_APPLY_ERROR );
			return false;
		}
		// 스테이지 클리어 보상 설정
		if( m_WebDBRewardInfo.ClearReward.Count > 0 )
		{
			m_ClearReward = new NGCInGameStoryModeRewardItem();
			m_ClearReward.SetValue( m_WebDBRewardInfo.ClearReward[0] );
		}
		
		// 몬스터 보상 설정
		// 여기서 하면 안됨 = > 몬스터가 스폰이 되어있어야 몬스터를 찾아서 붙인다. => 몬스터는 플레이 시작시 설정됨 ( SetItemToMonster() 콜백에서 )

		m_SelectedMap	= selectedMap;
		
		m_StarCntEntry	= m_SelectedMap.StarCount;
		m_StarCnt = m_StarCntEntry;
		
		return true;
	}
	
	// 클리어 보상 세팅
	bool SetRewardItem( NGCWCFWebResultMapStoryEntry webData )
	{
		NGCWCFWebRewardItemVo 		newItemVo = null;
		
		if( webData.ClearRewards != null )
		{
			for( int i = 0; i < webData.ClearRewards.Length ; i++ )
			{
				newItemVo = SetRewardItem( webData.ClearRewards[i] );
				if( newItemVo == null )
				{
					return false;
				}
				
				// 경험치 보상은 클리어 이펙트 표시 직전에 바로 기록처리 요청해서 점수로 전환되도록 해본다. 아우 경험치 드랍 경로가 이것저것 잡다하기도 하다
				if( newItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.EXP )
				{
					m_StageClearExp = newItemVo.Amount;
				}
				else
				{
					m_WebDBRewardInfo.ClearReward.Add( newItemVo );
				}
			}
		}			
		
		if( webData.DropItems != null )
		{
			for( int i = 0 ; i < webData.DropItems.Length ; i ++ )
			{
				newItemVo = SetRewardItem( webData.DropItems[i]);
				if( newItemVo == null )
				{
					return false;
				}
				m_WebDBRewardInfo.DropItems.Add( newItemVo );
			}
		}
		return true;
	}
	
	NGCWCFWebRewardItemVo SetRewardItem( string strReward )
	{
		NGCWCFWebRewardTempEtcVo 	tempEtcItem = null;
		NGCWCFWebRewardTempItemVo 	tempItem = null;
		
		NGCWCFWebResult<NGCWCFWebRewardTempEtcVo>.GetData( strReward , ref tempEtcItem );
		
		if( tempEtcItem.Type == DefineNGCGamePlay.E_REWARD_TYPE.ITEM )
		{
			NGCWCFWebResult<NGCWCFWebRewardTempItemVo>.GetData( strReward , ref tempItem );
			if( tempItem != null )
			{
				return new NGCWCFWebRewardItemVo( tempItem );
			}
		}
		else
		{
			NGCWCFWebResult<NGCWCFWebRewardTempEtcVo>.GetData( strReward , ref tempEtcItem );
			return new NGCWCFWebRewardItemVo( tempEtcItem );
		}
		return null;
	}
	
	// 웹에서 받아온 보상 정보를 몬스터 들에게 분배한다.
	bool SetItemToMonster( BSComSpawnElement boss , List<BSComSpawnElement> monList )
	{
		int currIdx = 0;
		NGCInGameStoryModeRewardItem newItem = null;
		
		NGCInGameStoryModeMonsterInfo newMon = null;
		if(boss != null)
		{
			// 보스 몬스터 아이템 지정
			currIdx = 1;
			newItem = new NGCInGameStoryModeRewardItem();
			if( m_WebDBRewardInfo.DropItems.Count == 0 )
			{
				return false;
			}
			if( newItem.SetValue( m_WebDBRewardInfo.DropItems[0] ) == false )
			{
				return false;
			}
			m_BossMonster = new NGCInGameStoryModeMonsterInfo( boss );
			m_BossMonster.SetItem( newItem , 0 );
			
			m_AliveMonsterList.Add( m_BossMonster );
		}

		// 일반 몬스터 아이템 지정
		for( int i = 0 ; i < monList.Count ; i++ )
		{
			if( m_WebDBRewardInfo.DropItems.Count > currIdx )
			{
				newItem = new NGCInGameStoryModeRewardItem();
				if( newItem.SetValue( m_WebDBRewardInfo.DropItems[currIdx] ) == false )
				{
					return false;
				}
				newMon = new NGCInGameStoryModeMonsterInfo( monList[i] );
				newMon.SetItem( newItem , currIdx );
				
				m_AliveMonsterList.Add( newMon );
			}
			else
			{
				m_AliveMonsterList.Add( new NGCInGameStoryModeMonsterInfo( monList[i] ) );
			}
			currIdx++;
		}
		return true;
	}
	
	// 웹에서 받아온 보상 정보를 몬스터 들에게 분배한다.
	public void SetItemToMonster()
	{
		if( m_WebDBRewardInfo != null )
		{
			m_MonDropGold = 0;
			List<BSComSpawnElement>	monList = new List<BSComSpawnElement>();
			BSComSpawnElement 		boss = null;
			// 스테이지에 Spawn 되어있는 몬스터들을 알아온다.
			foreach( FLComSpawnElement elemObj in FLComSpawnMgr.root.SpawnList )
			{
				BSComSpawnElement elem = elemObj as BSComSpawnElement;
				if( elem.MonInfo.dbMonster == null ) continue;
				
				if( elem.MonInfo.dbMonster.IS_BOSS == true )
				{
					boss = elem;
				}
				else
				{
					monList.Add( elem );
				}
			}

			// 일반 몬스터 리스트는 섞어준다.
			MyMath.Shuffle( monList );

			// 웹에서 받아온 보상 정보를 몬스터들에게 분배한다. 최대한 보상 정보 보다 몬스터가 더 많이 Spawn 되지 않도록 한다.
			if( SetItemToMonster( boss , monList ) == false )
			{
				// 보상 처리에 실패했습니다.
				NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.SERVER_DATA_APPLY_ERROR );
				return;
			}
				
			
			if( boss != null )
			{
				// 보스 + 일반 몬스터 갯수
				m_MaxMonCnt = monList.Count + 1;
			}
			else
			{
				m_MaxMonCnt = monList.Count;
			}
		}
	}
	
	/// 게임 플레이 시작 하자마자 임시
	public void GamePlay()
	{
		m_IsDeadStageClearMon = false;
	}
	
	public void GameResume()
	{
		m_IsGameStop = false;
	}
	
	public void GameStop()
	{
		m_CurElapsedTime = Time.time - m_PlayStartTime;
		m_IsGameStop = true;
	}
		
	public void KillMonster( BSComSpawnElement killedSEMon)
	{
		if(killedSEMon == null)
			return;
		ComBSMonster mon = killedSEMon.SpawnGO.GetComponent<ComBSMonster>();
		if(mon.IsFall == false)
		{
			SetDropItemFromKillMonster(killedSEMon);
		}
		
		if( mon.IsStageClearWhenDead == true)
		{
			m_IsDeadStageClearMon = true;
			
			if(ComBSMainPlayer.root.BSCharacter.IsDead == false)
			{
				NGCInGameStoryModeMgr.Instance.StartDirectionGameClear();
			}
		}
	}
	
	public void CheckStageClear()
	{
		if(m_IsDeadStageClearMon == true)
		{
			NGCInGameStoryModeMgr.Instance.StartDirectionGameClear();
		}
	}
	
	void SetDropItemFromKillMonster( BSComSpawnElement killedSEMon )
	{
		if( m_IsStageClear == true ) return;
		if( m_SelectedMap == null || this.m_WebDBRewardInfo == null ) return;
		
		if( m_KillMonsterList.Count < m_MaxMonCnt )
		{
			NGCInGameStoryModeMonsterInfo igMon = null;
			
			if( KillMonster( killedSEMon ,  ref igMon ) == true )
			{
				GetItem( igMon );
			}
		}
	}

	/// 몬스터 처치로 드랍된 아이템을 획득
	void GetItem( NGCInGameStoryModeMonsterInfo mon)
	{
		bool isItemNullProcess = true;

		NGCInGameStoryModeRewardItem igItem = mon.Item;
		if (mon.Item != null)
		{
			m_GetItemPosList.Add(mon.DropItemPos);

			if (igItem.WebDBItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.GOLD)
			{
				m_MonDropGold += igItem.WebDBItemVo.Amount;
			}

			if (isItemNullProcess == true)
			{
				m_GetItemList.Add(igItem);
			}

			if (igItem.WebDBItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.GOLD)
			{
				NGCUIInGamePanelPlay.root.showDropItemInfo(FLLocalizeMgr.Instance.Find(DefineUIImgName.GOLD_Name_Text_ID), igItem.WebDBItemVo.Amount);
			}
			else if (igItem.WebDBItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.JEWEL)
			{
				NGCUIInGamePanelPlay.root.showDropItemInfo(FLLocalizeMgr.Instance.Find(DefineUIImgName.JEWEL_Name_Text_ID), igItem.WebDBItemVo.Amount);
			}
			else if (igItem.WebDBItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.BOSS_KEY)
			{
				NGCUIInGamePanelPlay.root.showDropItemInfo(FLLocalizeMgr.Instance.Find(DefineUIImgName.BOSSKEY_Name_Text_ID), igItem.WebDBItemVo.Amount);
			}
			else if (igItem.WebDBItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.SPECIAL_KEY)
			{
				NGCUIInGamePanelPlay.root.showDropItemInfo(FLLocalizeMgr.Instance.Find(DefineUIImgName.SPECIALKEY_Name_Text_ID), igItem.WebDBItemVo.Amount);
			}
			else if (igItem.WebDBItemVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.ITEM)
			{
				NGCUIInGamePanelPlay.root.showDropItemInfo(NGCItem.GetItemName(igItem.WebDBItemVo.ItemID), igItem.WebDBItemVo.Amount);
			}
		}
	}
		
	bool KillMonster( BSComSpawnElement killedSEMon, ref NGCInGameStoryModeMonsterInfo igMon )
	{
		for( int i = 0 ; i < m_AliveMonsterList.Count ; i++ )
		{
			if( m_AliveMonsterList[i].SpawnElem == killedSEMon )
			{
				igMon = m_AliveMonsterList[i];
				m_AliveMonsterList.RemoveAt( i );
				m_KillMonsterList.Add( igMon );
				return true;
			}
		}
		igMon = null;
		return false;
	}
	
	// 주어진 시간 내에 게임 클리어하면 획득할 수 있는 별 갯수 계산
	public void CalcStarCnt()
	{
		m_IsGetStar = false;	// 별 획득 초기화
		// 최대 갯수가 3개
		if( ( m_StarCntEntry >= 0 ) && ( m_StarCntEntry < 3 ) )
		{
			int missionTime = m_SelectedMap.DBMap.TimeMissions[m_StarCntEntry];	// 제한시간
			
			// 제한 시간안에 도착하면 별 획득
			if( m_CurElapsedTime <= missionTime )
			{
				m_StarCnt = m_StarCntEntry + 1;	// 별 증가
				m_IsGetStar = true;	// 별 획득
			}
		}
	}
	
	/// 다음 시작 준비
	/// StartGame() 메소드를 호출하도록 하자
	public void		Clear()
	{
		// 동일 스테이지 반복 수행은 변수 값을 유지함
		if (!NGCInGameStoryModeMgr.Instance.RepeatProcess)
		{
			m_StarCnt = -1;
			m_StarCntEntry = -1;
			m_SelectedMap = null;
			m_WebDBRewardInfo = null;
		}

		m_IsStageClear = false;
		m_CurElapsedTime = 0;
		m_MonDropGold = 0;
		m_AliveMonsterList.Clear();
		m_KillMonsterList.Clear();
		m_BossMonster = null;
		
		m_GetItemList.Clear();
		m_GetItemPosList.Clear();
		
		m_IsGameStop = false;
		m_IsDeadStageClearMon = false;
	}
	
	/// 스테이지 클리어 시작. 이 메소드가 수행될 때 서버로 데이터 갱신 요청을 해 주도록 하자.
	public void StageClear()
	{
		if( m_IsStageClear == true ) return;
		if( m_SelectedMap == null ) return;
		if( m_SelectedMap.MapType != DefineNGCGamePlay.MAP_TYPE.TUTORIAL )
		{
			NGCUIInGamePanelStageResult.root.readyStarTimeSchedule( m_StarCnt );
		}
		
		this.GameStop();
		// 더 이상 Update 에서 처리하지 않도록함

		m_WebDBRewardInfo = null;
		m_IsGameStop = true;
		m_IsStageClear = true;
		
		CalcStarCnt();
	}
	
	public void StageClearWithoutComCha()
	{
		if( m_SelectedMap.MapType != DefineNGCGamePlay.MAP_TYPE.TUTORIAL )
		{
			NGCUIInGamePanelStageResult.root.readyStarTimeSchedule( m_StarCnt );
		}
		
		this.GameStop();
		// 더 이상 Update 에서 처리하지 않도록함

		m_WebDBRewardInfo = null;
		m_IsGameStop = true;
		m_IsStageClear = true;
		
		CalcStarCnt();
	}
	
	void SetGrayscaleEffect( bool isEnable )
	{
		GameObject target = BSUtilGamePlay.GetMainCamera();
		if( target != null )
		{
			GrayscaleEffect grayComp = target.GetComponent<GrayscaleEffect>();
			if( grayComp != null )grayComp.enabled = isEnable;
		}
	}
}

/// 인게임에서의 스테이지 결과. Exp 처리는 OutGameMgr 에서 처리하되 Exp 분배및 획득 결과만 여기서 UI 에게 넘겨준다.
public class NGCInGameStoryModeResultValue
{
	public int							m_StarCnt;	// 현재 스테이지에서 획득 가능한 별 갯수
	public bool							m_IsGetStar;	// 게임을 클리어 하면서 별을 몇개 획득했는지 체크 , true : 별 1개 이상 획득 , false : 별 하나도 못얻음
	public int[]						m_StarMissionTime;	// 별을 획득할 cha
	public int							m_Exp;			// 획득한 Exp
	public int							m_MonDropGold;	// 몬스터 처치시 드랍한 Gold
	public string						m_ClearTime;		// 게임 진행 시간
	public List<NGCInGameStoryModeRewardItem>	m_MonDropItems;	// 몬스터로 인해 획득한 아이템들
	public NGCInGameStoryModeRewardItem			m_ClearItem;	// 스테이지 클리어 보상 아이템
}
