/*
 * Requests entry into a defense-mode floor and, on success, prepares buffs, quest storage and
 * stage data before loading the game through NGCInGameDefenseModeMgr. The reply is stored in a
 * field through ref, so the static EnterInGameAfterQuestComplete can read it from the instance
 * passed as an object. A missing-floor reply does not enter the game; it resets the next floor to
 * try to the first floor.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;

public class NGCWCFWebMapDefenseEntry : FLWCFWeb
{
    private NGCWCFWebResultMapStoryEntry webData = null;
    private bool isNextFloor = false;
    private int curFloor = 0;

    public NGCWCFWebMapDefenseEntry(int curFloor_)
    {
        curFloor = curFloor_;
    }

    /// <summary>
    /// With isNextFloor true the request carries an empty buff list and an empty friend UID; the
    /// one-argument constructor leaves isNextFloor false.
    /// </summary>
    public NGCWCFWebMapDefenseEntry(int curFloor_,bool isNextFloor_)
    {
        curFloor = curFloor_;
        isNextFloor = isNextFloor_;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("MapID", NGCMapMgr.Instance.SelMapID);
        
        if (isNextFloor == false)
        {
            form.Add("BuyBuffList", this.GetSelectCashBuffList());
            // A null delegate card sends an empty string instead of leaving the key out, so
            // FriendCharacterUID is present in both branches.
            if (NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo == null)
            {
                form.Add("FriendCharacterUID", string.Empty);
            }
            else
            {
                form.Add("FriendCharacterUID", NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo.FriendCharacterUID.ToString());
            }
        }
        else
        {
            // A fresh empty list is sent here so BuyBuffList is still present when continuing to
            // the next floor.
            List<int> buffList = new List<int>();
            form.Add("BuyBuffList", buffList);
            form.Add("FriendCharacterUID", string.Empty);
        }
        

        string jsonStr = JsonWriter.Serialize(form);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        if (NGCWCFWebResult<NGCWCFWebResultMapStoryEntry>.GetData(resultText, ref this.webData))
        {
            if (webData.ErrorCode == 0)
            {
                // The result panel may not exist, so it is disabled only when its root is set.
                if (NGCUIInGamePanelDefenseResult.root != null)
                {
                    NGCUIInGamePanelDefenseResult.root.DisablePanel();
                }

                ComLobbySound.root.Play_UI_Sound("UI_Enter_Dungeon_01");

                ComNGCAntiCheatMgr.SetGameStartTime();

                NGCStatisticsMgr.Instance.Send_Scenario_DefenseMode_Enter(curFloor);

                // All four buff arrays from the reply are applied, in the order guild, tower,
                // defence, pvp.
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.GuildBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.TowerBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.DefenceBuff);
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.PvpBuff);

                NGCCharacterMgr.Instance.initInGameQuestStorage();

                // 퀘스트 컴플릿트 모달 준비
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText);

                // [Tapjoy] 이벤트 체크
                NGCStatisticsMgr.Instance.TapJoyChekPotion(DefineNGCGamePlay.MAP_TYPE.DEFENSE);

                EnterInGameAfterQuestComplete(this, null);
            }
            else if(webData.ErrorCode == (uint)DefineErrorCode.Server_Defense_UserFloor_Not_Found /*1123*/)
            {
                // The missing-floor code has its own branch instead of the generic error handler:
                // it reports an entry at the first floor and sets NextTryFloor to that floor,
                // without loading the game.
                NGCStatisticsMgr.Instance.Send_Scenario_DefenseMode_Enter(DefineNGCGamePlay.Defense_First_Floor);

                //방어모드 진입시 유저데이터에 Floor 값이 없을 경우 1부터 시작
                //메인화면에서 표시되는 정보
                NGCGameDocument.Instance.defenseRankingInfo.NextTryFloor 
                    = DefineNGCGamePlay.Defense_First_Floor;
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this, null);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process(DefineErrorCode.Server_Return_Data_Error, this, null);
        }
    }

    protected override void OnFail(string err)
    {
    }

    private void enterInGame()
    {
        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, ComNGCSceneInGameLoading.LoadResultScene, false, true);
    }

    /// <summary>
    /// Collects the ids of the selected local cash buffs; a null array yields an empty list, so
    /// BuyBuffList is never null.
    /// </summary>
    private List<int> GetSelectCashBuffList()
    {
        NGCCashBuffData[] cashBuffDataList = NGCCharacterMgr.Instance.CashBuff.getCashBuffDataList(DefineNGCGamePlay.CASH_BUFF_TYPE.LOCAL, true);
        List<int> cashBuffIndexList = new List<int>();

        if (cashBuffDataList != null)
        {
            foreach (NGCCashBuffData d in cashBuffDataList)
            {
                cashBuffIndexList.Add(d.id);
            }
        }

        return cashBuffIndexList;
    }

    /// <summary>
    /// Buff end times are updated and global buffs applied before the quest, scheduler and stage
    /// data steps, and GameLoad runs last.
    /// </summary>
    static void EnterInGameAfterQuestComplete(object p_obj, List<int> questList_)
    {
        NGCCharacterMgr.Instance.CashBuff.updateEndTime();
        //인게임 버프정보 적용
        NGCCharacterMgr.Instance.CashBuff.setGlobalBuff();
        var p = (NGCWCFWebMapDefenseEntry)p_obj;
        var webData = p.webData;

        NGCCharacterMgr.Instance.questComplete(questList_);

        // 시간스케줄러 초기화
        TimeSchedulerMgr.Instance.init();

        //토큰 저장 및 캐릭터 스킬 설정 값
        NGCCharacterMgr.Instance.SetValueOnStageEntry(webData);

        //아이템 리스트 보유
        NGCInGameDefenseModeMgr.Instance.ClearRewardItems(webData.ClearRewards);

        NGCInGameDefenseModeMgr.Instance.GameLoad();
    }
}
