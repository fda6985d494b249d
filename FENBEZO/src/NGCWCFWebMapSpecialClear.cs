/*
 * Reports a special dungeon clear with anti-cheat time spans and dropped item ids. On success it
 * applies the reply through NGCInGameStoryModeMgr, removes the friend equip and shows the clear
 * UI. The parsed reply is kept in a field and read back by InGameModeClearAfterQuestComplete,
 * which receives this instance as an object and a null quest list.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebMapSpecialClear : FLWCFWeb
{
    private List<int> dropItemArray;
    private NGCWCFWebResultStoryMapClear webData = null;

    public NGCWCFWebMapSpecialClear(List<int> dropItemArray_)
    {
        dropItemArray = dropItemArray_;
        // A null drop list is replaced with an empty one, so Drops is always sent as a list.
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
        if (NGCWCFWebResult<NGCWCFWebResultStoryMapClear>.GetData(resultText, ref this.webData))
        {
            if (webData.ErrorCode == 0)
            {
                NGCMap mm = NGCMapMgr.Instance.GetSelMap();

                // Data processing runs before the gold check below, so the comparison uses
                // whatever Gold holds after this call, and the statistic is sent only for a
                // positive difference.
                NGCInGameStoryModeMgr.Instance.SetValueOnStageClear_DataProcess(webData);

                // Statistics
                if (webData.Gold > NGCCharacterMgr.Instance.Gold)
                {
                    long getGold = webData.Gold - NGCCharacterMgr.Instance.Gold;
                    NGCStatisticsMgr.Instance.Send_Currency_Get_Gold(DefineStatistics.Currency_Get_Gold_Parameter.SpecialDungeon, getGold);
                }
                
                // 튜토리얼 처리
                TutorialMgr.Instance.recvEvent(mm.MapID, 0);

                // 인 게 임 장착한 친구장착 제거해야됨!
                NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(DefineNGCGamePlay.EQUIP_TYPE.FRIEND);

                // 퀘스트 컴플릿트 모달 준비
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText);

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

    void InGameModeClearAfterQuestComplete(object p_obj, List<int> questList_)
    {
        NGCWCFWebMapSpecialClear pp = (NGCWCFWebMapSpecialClear)p_obj;
        NGCWCFWebResultStoryMapClear webData = pp.webData;

        NGCCharacterMgr.Instance.questComplete(questList_);

        // Quest completion with the null list comes first, then repeat play is switched off before
        // the clear UI is driven from the stored reply.
        NGCInGameStoryModeMgr.Instance.RepeatProcess = false;
        NGCInGameStoryModeMgr.Instance.SetValueOnStageClear_UIAction(webData);
    }
}
