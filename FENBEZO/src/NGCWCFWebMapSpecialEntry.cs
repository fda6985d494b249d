/*
 * Requests entry into a special dungeon with the map, buffs, friend card and theme type. On
 * success it applies guild buffs, stores the new SpecialKey count, ends the friend delegate and
 * loads the in-game scene. NGCWCFWebResultMapSpecialEntry extends the story entry reply with
 * SpecialKey. The reply is stored in a field so the static EnterInGameAfterQuestComplete can read
 * it through the instance passed as an object.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;

public class NGCWCFWebResultMapSpecialEntry : NGCWCFWebResultMapStoryEntry
{
    public NGCWCFWebResultMapSpecialEntry()
    {
    }

    public int SpecialKey
    { 
        get; 
        set;
    }
}

public class NGCWCFWebMapSpecialEntry : FLWCFWeb
{
    int themaType;
    /// <summary>
    /// OnProcessFormData sets this to whether a friend card UID was sent.
    /// </summary>
    bool useFriendCard = false;

    private NGCWCFWebResultMapSpecialEntry webData = null;

    public NGCWCFWebMapSpecialEntry(int themaType_)
    {
        themaType = themaType_;
    }
    
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("MapID", NGCMapMgr.Instance.SelMapID);
        form.Add("BuyBuffList", this.GetSelectCashBuffList());
        
        if (NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo == null)
        {
            form.Add("FriendCharacterUID", string.Empty);
            useFriendCard = false;
        }
        else
        {
            form.Add("FriendCharacterUID", NGCCharacterMgr.Instance.ChaFriend.UseDelegateCardInfo.FriendCharacterUID.ToString());
            useFriendCard = true;
        }

        // ThemaType comes from the constructor and is sent unchanged.
        form.Add("ThemaType", themaType);

        string jsonStr = JsonWriter.Serialize(form);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        if (NGCWCFWebResult<NGCWCFWebResultMapSpecialEntry>.GetData(resultText, ref this.webData))
        {
            if (webData.ErrorCode == 0)
            {
                ComLobbySound.root.Play_UI_Sound("UI_Enter_Dungeon_01");

                ComNGCAntiCheatMgr.SetGameStartTime();

                // Only GuildBuff is applied here, although the reply type also carries tower,
                // defence and pvp buff arrays.
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(webData.GuildBuff);

                NGCCharacterMgr.Instance.initInGameQuestStorage();

                // 퀘스트 컴플릿트 모달 준비
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText);

                NGCMap selMap = NGCMapMgr.Instance.GetSelMap();
                NGCStatisticsMgr.Instance.Send_Scenario_SpecialMode_Enter(selMap);

                // The server's SpecialKey replaces the local value outright.
                NGCCharacterMgr.Instance.SpecialKey = webData.SpecialKey;

                // 금일 처음 사용한 카드이면 사용종료
                NGCCharacterMgr.Instance.ChaFriend.UseEndFriendDelegate();

                EnterInGameAfterQuestComplete(this, null);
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

    /// <summary>
    /// Sends a story map entry request under the MAP_ENTRY_SCENARIO protocol id.
    /// </summary>
    private void reqStoryMapEntry()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapStoryEntry(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SCENARIO);
    }

    private void enterInGame()
    {
        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, ComNGCSceneInGameLoading.LoadResultScene, false, true);
    }

    /// <summary>
    /// This is the same collection as the defense entry: the selected local cash buff ids, or an
    /// empty list when the array is null.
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
    /// Stage entry data is set on NGCInGameStoryModeMgr, unlike the defense entry, and scene
    /// loading starts only after buffs, quests and the friend delegate are handled.
    /// </summary>
    private static void EnterInGameAfterQuestComplete(object p_obj, List<int> questList_)
    {
        NGCCharacterMgr.Instance.CashBuff.updateEndTime();
        //인게임 버프정보 적용
        NGCCharacterMgr.Instance.CashBuff.setGlobalBuff();
        var p = (NGCWCFWebMapSpecialEntry)p_obj;
        var webData = p.webData;

        NGCCharacterMgr.Instance.questComplete(questList_);

        NGCInGameStoryModeMgr.Instance.SetValueOnStageEntry(webData);

        // 친구프렌드의 1회 사용종료 시행
        NGCCharacterMgr.Instance.ChaFriend.UseEndFriendDelegate();
        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, ComNGCSceneInGameLoading.LoadResultScene, false, true);
    }
}
