/*
 * Sends stage entry requests for story maps and world boss raids, the world boss clear request,
 * and the story re-entry request, then applies the server's reply to the client. Each connection
 * class fills a form dictionary in OnProcessFormData and handles the reply text in OnSuccess. The
 * entry classes parse the reply into their own webData field. A static helper then casts the
 * connection back from object and reads that field, so webData must be filled before the helper
 * runs. Story entry ends in a scene load or an ending video, and world boss entry hands off to
 * NGCInGameWorldBossModeMgr.GameLoad. Re-entry chains a fresh entry request once the server
 * accepts it.
 */
using SolriRel;
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

#region 스테이지 입장 요청 커넥션 처리 class 스토리, 월드보스(레이드)
/// <summary>
/// 
/// 스테이지 입장 요청 커넥션 처리 class 스토리
/// 
/// </summary>
public class NGCWCFWebMapStoryEntry : FLWCFWeb
{
    /// <summary>
    /// Builds the entry form from the selected map, the friend delegate card, the non-tutorial
    /// local cash buffs and the repeat flag. It returns true on every path, and records in
    /// useFriendCard which friend branch was taken.
    /// </summary>
    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
        form.Add( "MapID", NGCMapMgr.Instance.SelMapID ); // 입장 맵ID

        // With no delegate card, FriendCharacterUID is still sent, as an empty string, so the key
        // is always in the form.
        if ( NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo == null ) // 친구 위임 정보
        {
            form.Add("FriendCharacterUID", string.Empty);
            useFriendCard = false;
        }
        else
        {
            form.Add("FriendCharacterUID", NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo.FriendCharacterUID.ToString() );
            useFriendCard = true;
        }

        // GetSelectCashBuffList never returns null, so with no local buffs the form carries an
        // empty list.
        form.Add("BuyBuffList", this.GetSelectCashBuffList() );

        int outDay = 0, outHour = 0, outMinute = 0;
        NGCCharacterMgr.Instance.checkAutoStartRemainingTime(out outDay, out outHour, out outMinute);
        // IsAutoStart mirrors StoryMapRepeat, which is the same flag that the canNotPlayContents
        // branch of OnSuccess turns off.
        form.Add("IsAutoStart", NGCCharacterMgr.Instance.StoryMapRepeat);

		string mapText = JsonWriter.Serialize( form );
        return true;
    }
    /// <summary>
    /// The reply has three outcomes: error 0 enters the stage, error 1127 stops story repeat and
    /// then reports the error, and any other code goes straight to NGCErrorCodeMgr.
    /// </summary>
    protected override void OnSuccess( string resultText )
    {
        const int canNotPlayContents = 1127;

        // GetData fills the webData field by ref so that EnterInGameAfterQuestComplete can read it
        // later through the instance. A false return means the text could not be parsed, and the
        // outer else reports UNKNOWN.
        if (NGCWCFWebResult<NGCWCFWebResultMapStoryEntry>.GetData(resultText, ref webData))
        {
            if (webData.ErrorCode == 0)
            {
                ComLobbySound.root.Play_UI_Sound("UI_Enter_Dungeon_01");
                ComNGCAntiCheatMgr.SetGameStartTime(); // 시간 기록...

                // The guild, tower, defence and PvP buff blocks of the reply are each applied
                // before the character info refresh below.
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.GuildBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.TowerBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.DefenceBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.PvpBuff);
				NGCCharacterMgr.Instance.ChaInfo.RefreshExecptEquip();

                // Quest storage is reset before the quest complete panel is closed and refilled
                // from this same reply text. The false flag here differs from the true passed by
                // the world boss paths.
                NGCCharacterMgr.Instance.initInGameQuestStorage();
                                
                BSModalDlgMgr.root.questCompletePanel.Close();
                BSModalDlgMgr.root.questCompletePanel.SetData( resultText, false );
                
                NGCMap selMap = NGCMapMgr.Instance.GetSelMap();
                NGCStatisticsMgr.Instance.Send_Scenario_StoryMode_Enter( selMap );
                //스탯 태욥쪽 보내기
                NGCStatisticsMgr.Instance.TapJoyChekPotion( DefineNGCGamePlay.MAP_TYPE.STORY );
                
                // The friend delegate is ended here and again inside
                // EnterInGameAfterQuestComplete.
                NGCCharacterMgr.Instance.ChaFriend.UseEndFriendDelegate();
                
                // Passes this as the object argument, with no quest list, so the static helper can
                // reach webData.
                EnterInGameAfterQuestComplete( this, null );
            }
            else if (webData.ErrorCode == canNotPlayContents)   // 스토리 모드 무한 반복 중 피로도 소모 이후 시도 시
            {
                // 서버에 호출 후 받은 error code가 현재 피로도 때문임으로 빠져나올 수 있도록 패널을 강제로 닫아준다.
                NGCCharacterMgr.Instance.StoryMapRepeatEndTimeTick = 0;
                // Together with the zeroed end tick above, clearing the repeat flag and the
                // auto-start option stops further repeat entries before the error code is
                // processed.
                NGCCharacterMgr.Instance.StoryMapRepeat = false;
                NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap = false;
                NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this);
            }
        }
        else
        {
            // A reply that cannot be parsed is reported as the generic UNKNOWN web error.
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this);
        }
    }
    protected override void OnFail( string err )
    {
    }

    /// <summary>
    /// 스토리맵 입장 커넥션 호출
    /// </summary>
    static public void reqStoryMapEntry()
    {
        // Each call creates a fresh instance, so webData and useFriendCard never carry over from
        // an earlier request.
        NGCWCFWebMgr.Instance.Process( new NGCWCFWebMapStoryEntry(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SCENARIO );
    }

    /// <summary>
    /// 다음 씬 로드 함수
    /// </summary>
    private void enterInGame( object arg = null )
    {
        // The arg parameter is ignored, which lets this method also serve as the callback for the
        // ending video.
        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, ComNGCSceneInGameLoading.LoadResultScene, false, true );
    }

    /// <summary>
    /// 이동후 그다음 액션을 지정
    /// </summary>
    /// <returns></returns>
    private bool checkMap_SubType3_MapNo13()
    {
        // Returns true only when a map is selected and it has SubType 3 and MapNo 13. In that case
        // the ending video plays and enterInGame runs as its callback, so the caller must not load
        // the scene itself. For example, SubType 3 with MapNo 12 returns false and the caller
        // loads directly.
        bool result = false;
		
		NGCMap Map = NGCMapMgr.Instance.GetSelMap();
		
		// If no map is selected, the result is false and the caller loads the scene directly.
		if(Map != null //소탕 후에 nullreference걸려서 방어 처리합니다.
			&& Map.SubType == 3
			&& Map.MapNo == 13 ) {
            VideoPlayer.play( DefineVideo.VIDEO.STORY_ENDING_START, true, ( DelegateObjectFunc )enterInGame );
            result = true;
        }
        return result;
    }

    /// <summary>
    /// 스토리 스테이지 입장시 보내는 리스트 정연
    /// </summary>
    /// <returns></returns>
    private List<int> GetSelectCashBuffList()
    {
        // Gathers the IDs of local cash buffs and skips tutorial buffs. A null array gives an
        // empty list. For example, buffs 5 (tutorial) and 8 produce [8].
        NGCCashBuffData[] buffList = NGCCharacterMgr.Instance.CashBuff.getCashBuffDataList(DefineNGCGamePlay.CASH_BUFF_TYPE.LOCAL, true);
        List<int> select_list = new List<int>();

        if (buffList != null)
        {
            foreach (NGCCashBuffData cashBuff in buffList)
            {
                if(cashBuff.isTutorial == true)
                    continue;
                
                select_list.Add(cashBuff.id);
            }
        }
        return select_list;
    }
    /// <summary>
    /// p_obj must be a NGCWCFWebMapStoryEntry, or the cast throws InvalidCastException. The steps
    /// run in this order: buff end times and global buffs, quest completion, a reset of the story
    /// mode manager and loading of the new stage values, and finally the video or the scene load.
    /// </summary>
    static private void EnterInGameAfterQuestComplete( object p_obj, List<int> questList_ = null )
    {
        NGCCharacterMgr.Instance.CashBuff.updateEndTime();
        NGCCharacterMgr.Instance.CashBuff.setGlobalBuff();
        NGCWCFWebMapStoryEntry self = (NGCWCFWebMapStoryEntry)p_obj;
        NGCWCFWebResultMapStoryEntry webData = self.webData;

        NGCCharacterMgr.Instance.questComplete( questList_ );  
        // Clear runs first so that the stage values from this reply land on a reset manager.
        NGCInGameStoryModeMgr.Instance.Clear();
        NGCInGameStoryModeMgr.Instance.SetValueOnStageEntry( webData );

        NGCCharacterMgr.Instance.ChaFriend.UseEndFriendDelegate();

        // A false result means no ending video was started, so the scene load happens here.
        if ( self.checkMap_SubType3_MapNo13() == false ) {// 다음 해당됨.
            self.enterInGame( null );
        }
    }
    /// <summary>
    /// Set in OnProcessFormData according to whether a friend delegate card was present.
    /// </summary>
    private bool useFriendCard;
    /// <summary>
    /// Filled by OnSuccess through GetData and read back by EnterInGameAfterQuestComplete.
    /// </summary>
    NGCWCFWebResultMapStoryEntry webData;
}

/// <summary>
/// 스토리 재시작 후 리절트
/// </summary>
public class NGCWCFWebResultStoryReEntry
{
    /// <summary>
    /// 에러코드
    /// </summary>
    public int ErrorCode { get; set; }
}
/// <summary>
/// 스토리 재시작 웹
/// </summary>
public class NGCWCFWebMapStoryReEntry : FLWCFWeb
{
    /// <summary>
    /// Sends only the character UID.
    /// </summary>
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);

        string mapText = JsonWriter.Serialize(form);
        return true;
    }

    /// <summary>
    /// Parses the reply as NGCWCFWebResultMapExit and reads only its ErrorCode here. On 0 it queues
    /// a new entry request: special play mode sends NGCWCFWebMapSpecialEntry with dungeon ID 1, and
    /// any other mode sends a story entry.
    /// </summary>
    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultMapExit webData = null;

        if (NGCWCFWebResult<NGCWCFWebResultMapExit>.GetData(resultText, ref webData))
        {
            if (webData.ErrorCode == 0)
            {
                // RepeatProcess is set before the next entry request is queued.
                NGCInGameStoryModeMgr.Instance.RepeatProcess = true;
                
                if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL)
                {
                    int dungeonID_ = 1;
                    NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapSpecialEntry(dungeonID_), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SPECIAL);
                }
                else
                {
                    NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapStoryEntry(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SCENARIO);
                }
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this);
        }
    }

    protected override void OnFail(string err)
    {
    }
}
#endregion

#region 월드보스 클리어요청 관련 커넥션 처리자 NGCWCFWebMapWorldBossClear(newGC대응)
/// <summary>
/// 월드보스 클리어요청 관련 커넥션 처리자 NGCWCFWebMapWorldBossClear(newGC대응)
/// </summary>
public class NGCWCFWebMapWorldBossClear : FLWCFWeb
{
    /// <summary>
    /// friendCharacterUID defaults to an empty string. isClear is kept for the statistics call in
    /// OnSuccess rather than sent in the form.
    /// </summary>
    public NGCWCFWebMapWorldBossClear(
        string friendCharacterUID_,
        int damage_,
        int mapID_,
        bool isClear_
        )
    {
        this.friendCharacterUID = friendCharacterUID_;
        this.damage     = damage_;
        this.mapID      = mapID_;
        this.isClear    = isClear_;                
    }

    /// <summary>
    /// Sends the end-of-game app and device tick spans from ComNGCAntiCheatMgr along with the
    /// friend UID and the damage.
    /// </summary>
    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
        // 시간 추가..
        form.Add("AppTimeSpan", ComNGCAntiCheatMgr.GetGameEndAppTimeTick() );
        form.Add("DeviceTimeSpan", ComNGCAntiCheatMgr.GetGameEndBaseTimeTick());
        
        // 친구 위임 정보, 파라메타가 들어오면 적용
        form.Add( "FriendCharacterUID", friendCharacterUID );
        form.Add( "Damage", damage );


        string jsonData = JsonWriter.Serialize( form );
        
        return true;
    }

    protected override void OnSuccess( string resultText )
    {
        // The reply is parsed into this.webData so that InGameModeClearAfterQuestComplete can read
        // it.
        if ( NGCWCFWebResult<NGCWCFWebResultStoryMapClear>.GetData( resultText, ref this.webData ) )
        {
            if ( this.webData.ErrorCode == 0 )
            { 
                NGCMap selMap = NGCMapMgr.Instance.GetSelMap();
                NGCStatisticsMgr.Instance.Send_Scenario_RaidMode_End( selMap, isClear );
                // selMap is dereferenced here, so a map must be selected when the clear reply
                // arrives.
                TutorialMgr.Instance.recvEvent(selMap.MapID,(int)DefineTutorial.TUTORIAL_SCENE_EVENT_RESULT.NONE);
                NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(DefineNGCGamePlay.EQUIP_TYPE.FRIEND);                
                BSModalDlgMgr.root.questCompletePanel.SetData( resultText, true );
                
                // Passes this as p_obj and has no quest list.
                this.InGameModeClearAfterQuestComplete( this, null ); 
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process( this.webData.ErrorCode, this );
            }
        }
        else
        {           
            NGCErrorCodeMgr.Instance.Process( (int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this );
        }
    }

    protected override void OnFail( string err )
    {
    }    
    /// <summary>
    /// Gold, jewel, world boss key and special key are overwritten with the server values rather
    /// than added to. For example, a reply with Gold 500 sets the client gold to 500. The world
    /// boss mode then moves to its RESULT state.
    /// </summary>
    private void InGameModeClearAfterQuestComplete( object p_obj, List<int> questList_ = null )
    {
        NGCWCFWebMapWorldBossClear self     = ( NGCWCFWebMapWorldBossClear )p_obj;        
        NGCWCFWebResultStoryMapClear webData = self.webData;

        NGCCharacterMgr.Instance.questComplete( questList_ );
        NGCMap Map = NGCMapMgr.Instance.GetSelMap();
        // 결과 데이터 적용
        NGCCharacterMgr.Instance.Gold               = webData.Gold;
        NGCCharacterMgr.Instance.Jewel              = webData.Jewel;
        NGCCharacterMgr.Instance.WorldBossKey       = webData.WorldBossKey;
        NGCCharacterMgr.Instance.SpecialKey = webData.SpecialKey;

        NGCInGameWorldBossModeMgr.Instance.ChangeState( NGCInGameWorldBossModeMgr.STATE_TYPE.RESULT );
    }

    private string               friendCharacterUID = string.Empty;    
    
    private int                  mapID;
    private int                  damage;
    private NGCWCFWebResultStoryMapClear webData;
    private bool                 isClear;
}
#endregion

#region 월드보스 입장 요청 커넥션 처리 class 월드보스

/// <summary>
/// 
/// 스테이지 입장 요청 커넥션 처리 class 스토리, 월드보스(NEWGC대응)
/// 
/// </summary>
public class NGCWCFWebMapWorldBossEntry : FLWCFWeb
{
    /// <summary>
    /// Stores the boss and creator UIDs, which OnProcessFormData sends.
    /// </summary>
    public NGCWCFWebMapWorldBossEntry( string worldBossUID_, string bossCreatorUID_, int mapID_ )
    {
        worldBossUID = worldBossUID_;
        bossCreatorUID = bossCreatorUID_;
        mapID = mapID_;
    }

    /// <summary>
    /// MapID comes from NGCMapMgr.SelMapID, not from the constructor argument.
    /// </summary>
    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
        form.Add( "MapID", NGCMapMgr.Instance.SelMapID ); // 입장 맵ID
        // 스테이지 입장시 보내는 리스트 정연
        List<int> select_list = this.GetSelectCashBuffList();
        // Unlike story entry, this list includes every local buff, tutorial ones too.
        form.Add( "BuyBuffList", select_list );

        // 친구 위임 정보, 파라메타가 들어오면 적용
        if ( NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo == null )
        {
            form.Add( "FriendCharacterUID", string.Empty );
            useFriendCard = false;
        }
        else
        {
            form.Add( "FriendCharacterUID", NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo.FriendCharacterUID.ToString() );
            useFriendCard = true;
        }


        form.Add( "WorldBossUID", worldBossUID ); // 월드보스 ID
        form.Add( "BossCreatorUID", bossCreatorUID ); // 월드보스 생성자 ID
                
        string mapText = JsonWriter.Serialize( form );

        return true;
    }
    /// <summary>
    /// Follows the story entry sequence, but first hides the world boss result panel if it exists,
    /// and passes true to the quest complete panel.
    /// </summary>
    protected override void OnSuccess( string resultText )
    {
        if (NGCWCFWebResult<NGCWCFWebResultMapStoryEntry>.GetData( resultText, ref this.webData ) )
        {
            if ( this.webData.ErrorCode == 0 )
            {
                // The result panel may not exist, so it is only disabled when its root is
                // non-null.
                if ( NGCUIInGamePanelWorldBossResult.root != null )
                    NGCUIInGamePanelWorldBossResult.root.DisablePanel();
                
                ComLobbySound.root.Play_UI_Sound( "UI_Enter_Dungeon_01" );

                ComNGCAntiCheatMgr.SetGameStartTime(); // 시간 기록...

                NGCMap selMap = NGCMapMgr.Instance.GetSelMap();
                NGCStatisticsMgr.Instance.Send_Scenario_RaidMode_Enter( selMap );
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.GuildBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.TowerBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.DefenceBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.PvpBuff);
                NGCCharacterMgr.Instance.initInGameQuestStorage();

                BSModalDlgMgr.root.questCompletePanel.SetData( resultText, true );

                //스탯 태욥쪽 보내기
                NGCStatisticsMgr.Instance.TapJoyChekPotion( DefineNGCGamePlay.MAP_TYPE.WORLD );

                NGCCharacterMgr.Instance.ChaFriend.UseEndFriendDelegate();
                
                EnterInGameAfterQuestComplete( this, null );
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(this.webData.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process( (int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this );
        }
    }
    protected override void OnFail( string err )
    {
    }
    /// <summary>
    /// 다음 씬 로드 함수
    /// </summary>
    private void enterInGame()
    {
        NGCResMgr.Instance.LoadSet( NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, ComNGCSceneInGameLoading.LoadResultScene, false, true );

    }

    /// <summary>
    /// Returns the ID of every local cash buff, or an empty list when the array is null.
    /// </summary>
    private List<int> GetSelectCashBuffList()
    {
        NGCCashBuffData[] buffList = NGCCharacterMgr.Instance.CashBuff.getCashBuffDataList(DefineNGCGamePlay.CASH_BUFF_TYPE.LOCAL, true);
        List<int> select_list = new List<int>();

        if (buffList != null)
        {
            foreach (NGCCashBuffData cashBuff in buffList)
            {
                select_list.Add(cashBuff.id);
            }
        }
        return select_list;
    }

    /// <summary>
    /// p_obj must be a NGCWCFWebMapWorldBossEntry. The time scheduler is reset and the stage values
    /// are applied to the character manager before GameLoad starts the world boss game.
    /// </summary>
    static private void EnterInGameAfterQuestComplete( object p_obj, List<int> questList_ = null )
    {
        NGCCharacterMgr.Instance.CashBuff.updateEndTime();
        NGCCharacterMgr.Instance.CashBuff.setGlobalBuff();
        NGCWCFWebMapWorldBossEntry self = (NGCWCFWebMapWorldBossEntry)p_obj;
        NGCWCFWebResultMapStoryEntry webData = self.webData;

        NGCCharacterMgr.Instance.questComplete( questList_ );
        TimeSchedulerMgr.Instance.init();

        NGCCharacterMgr.Instance.SetValueOnStageEntry( webData );

        NGCInGameWorldBossModeMgr.Instance.GameLoad();
    }

    private bool useFriendCard;
    private int mapID;
    private string worldBossUID = string.Empty;
    private string bossCreatorUID = string.Empty;
    /// <summary>
    /// Filled by OnSuccess and read by EnterInGameAfterQuestComplete.
    /// </summary>
    NGCWCFWebResultMapStoryEntry webData;
}

#endregion
