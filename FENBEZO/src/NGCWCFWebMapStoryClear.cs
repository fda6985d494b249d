/*
 * Defines the map clear reply classes and reports a story-mode clear. The request sends anti-cheat
 * time spans and drop ids. A successful reply triggers review prompts, statistics, stage data
 * processing, the friend unequip and the clear UI. NGCWCFWebResultStoryMapClear adds nothing to
 * NGCWCFWebResultMapClear, and the defense and special clear requests also parse into it. As in
 * those requests, the reply is kept in a field for InGameModeClearAfterQuestComplete.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;
using System.Diagnostics;

#region Web 응답 클래스
/// <summary>
/// GetData fills these properties from the reply; the clear handlers treat Gold and WorldBossKey as
/// new totals to diff against local values.
/// </summary>
public class NGCWCFWebResultMapClear
{
    public NGCWCFWebResultMapClear()
    {
    }

    public int ErrorCode
    {
        get;
        set;
    }

    public int Exp
    {
        get;
        set;
    }

    public int Fame
    {
        get;
        set;
    }

    public int Gold
    {
        get;
        set;
    }

    public int Jewel
    {
        get;
        set;
    }

    public int Level
    {
        get;
        set;
    }

    public int PostCount
    {
        get;
        set;
    }

    // 스페셜 던전 열쇠
    public int SpecialKey
    {
        get;
        set;
    }

    public string[] TakeItems
    {
        get;
        set;
    }

    public int WorldBossKey
    {
        get;
        set;
    }

    public short RemainSkillPoint
    {
        get;
        set;
    }
}

public class NGCWCFWebResultStoryMapClear : NGCWCFWebResultMapClear
{
    public NGCWCFWebResultStoryMapClear()
    {
    }
}
#endregion

public class NGCWCFWebMapStoryClear : FLWCFWeb
{
    private List<int> dropItemArray;
    private NGCWCFWebResultStoryMapClear webData = null;

    public NGCWCFWebMapStoryClear(List<int> dropItemArray_)
    {
        dropItemArray = dropItemArray_;
        // A null drop list becomes an empty one, so Drops is always a list.
        if (dropItemArray == null)
        {
            dropItemArray = new List<int>();
        }
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("AppTimeSpan", ComNGCAntiCheatMgr.GetGameEndAppTimeTick());
        form.Add("DeviceTimeSpan", ComNGCAntiCheatMgr.GetGameEndBaseTimeTick());
        form.Add("Drops", this.dropItemArray);

        string jsonStr = JsonWriter.Serialize(form);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        if (NGCWCFWebResult<NGCWCFWebResultStoryMapClear>.GetData(resultText, ref webData))
        {
            if (webData.ErrorCode == 0)
            {
                NGCMap mm = NGCMapMgr.Instance.GetSelMap();

                if (mm.SubType == (int)DefineMap.MAPSUBTYPE.STORY)        // 스토리 모드일 때
                {
                    if (mm.StageNo == 12 || mm.StageNo == 24 || mm.StageNo == 36 || mm.StageNo == 49)
                    {
                        // 스테이지 보스 클리어 시 인앱리뷰
                        NGCStatisticsMgr.Instance.ShowPlacement(DefineStatistics.Placement.RequestReviewClearStoryStage);
                    }
                }

                // STORY_1_36 is checked separately and sends its own MAT event.
                if(mm.SubType == (int)DefineMap.MAPSUBTYPE.STORY &&
                    mm.StageNo == (int)DefineMap.MAPNUM.STORY_1_36)
                {
                    NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.StoryMode_1_36_Clear);
                }

                // Unlike the defense and special clears, these differences are sent with no
                // positivity check and before SetValueOnStageClear_DataProcess runs. For example,
                // a reply Gold of 1500 against a local 1000 gives 500, and a reply below the local
                // value gives a negative number.
                long getGold = webData.Gold - NGCCharacterMgr.Instance.Gold;
                long getWorldBossKey = webData.WorldBossKey - NGCCharacterMgr.Instance.WorldBossKey;
                NGCStatisticsMgr.Instance.Send_Scenario_StoryMode_End(mm, true, NGCInGameStoryModeMgr.Instance.InGame.PlaySeconds(), getGold, getWorldBossKey);
                NGCStatisticsMgr.Instance.Send_Social_Friend_OpenStoryMode(mm);

                // Statistics
                NGCStatisticsMgr.Instance.Send_Currency_Get_Gold(DefineStatistics.Currency_Get_Gold_Parameter.StoryMode_Lv, getGold);
                // The same gold gain is reported twice, once for each statistic parameter.
                NGCStatisticsMgr.Instance.Send_Currency_Get_Gold(DefineStatistics.Currency_Get_Gold_Parameter.StoryMode_Stage, getGold);

                NGCInGameStoryModeMgr.Instance.SetValueOnStageClear_DataProcess(webData);

                // 튜토리얼 처리
                TutorialMgr.Instance.recvEvent(mm.MapID, 0);

                // 인 게 임 장착한 친구장착 제거해야됨!
                NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(DefineNGCGamePlay.EQUIP_TYPE.FRIEND);

                // 퀘스트 컴플릿트 모달 준비
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText, false);

                // SetData above gets false as a second argument, unlike the other clears. The
                // callback then receives this instance and a null quest list.
                InGameModeClearAfterQuestComplete(this, null);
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
    /// Completes quests with the null list passed in, turns repeat play off and drives the clear UI
    /// from the stored reply.
    /// </summary>
    void InGameModeClearAfterQuestComplete(object p_obj, List<int> questList_)
    {
        NGCWCFWebMapStoryClear pp = (NGCWCFWebMapStoryClear)p_obj;
        NGCWCFWebResultStoryMapClear webData = pp.webData;

        NGCCharacterMgr.Instance.questComplete(questList_);

        NGCInGameStoryModeMgr.Instance.RepeatProcess = false;
        NGCInGameStoryModeMgr.Instance.SetValueOnStageClear_UIAction(webData);
    }
}
