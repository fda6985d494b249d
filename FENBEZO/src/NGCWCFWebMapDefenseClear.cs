/*
 * Reports the end of a defense-mode floor. The request sends anti-cheat time spans, the clear flag
 * and the kill count. A successful reply updates currencies and items, then either starts the next
 * floor or switches to the result state. The parsed reply is kept in a field so
 * InGameModeClearAfterQuestComplete can read it through the object it receives.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;

public class NGCWCFWebMapDefenseClear : FLWCFWeb
{
    bool isClear = false;
    int killCount = 0;
    /// <summary>
    /// curFloor is not sent to the server; it is used only for the fail statistic after the reply.
    /// </summary>
    int curFloor = 0;

    private NGCWCFWebResultStoryMapClear webData = null;

    public NGCWCFWebMapDefenseClear(bool isClear_, int killCount_,int curFloor_)
    {
        isClear = isClear_;
        killCount = killCount_;
        curFloor = curFloor_;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("AppTimeSpan", ComNGCAntiCheatMgr.GetGameEndAppTimeTick());
        form.Add("DeviceTimeSpan", ComNGCAntiCheatMgr.GetGameEndBaseTimeTick());
        form.Add("IsClear", isClear);
        form.Add("KillCount", killCount);

        string jsonStr = JsonWriter.Serialize(form);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        if (NGCWCFWebResult<NGCWCFWebResultStoryMapClear>.GetData(resultText, ref webData))
        {
            if (webData.ErrorCode == 0)
            {
                // Gold gain is reported only when it is positive, and it must be computed before
                // InGameModeClearAfterQuestComplete overwrites Gold; for example, a local 1000
                // against a reply of 1500 reports 500.
                if (webData.Gold > NGCCharacterMgr.Instance.Gold)
                {
                    long getGold = webData.Gold - NGCCharacterMgr.Instance.Gold;
                    NGCStatisticsMgr.Instance.Send_Currency_Get_Gold(DefineStatistics.Currency_Get_Gold_Parameter.DefenseMode, getGold);
                }

                NGCMap mm = NGCMapMgr.Instance.GetSelMap();
                TutorialMgr.Instance.recvEvent(mm.MapID, 0);

                // 퀘스트 컴플릿트 모달 준비
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText);

                // Passes this instance and a null quest list, so the callback works from the
                // webData field filled above.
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
        NGCWCFWebMapDefenseClear pp = (NGCWCFWebMapDefenseClear)p_obj;
        NGCWCFWebResultStoryMapClear webData = pp.webData;

        NGCCharacterMgr.Instance.questComplete(questList_);

        NGCCharacterMgr.Instance.Gold = webData.Gold;
        NGCCharacterMgr.Instance.Jewel = webData.Jewel;
        NGCCharacterMgr.Instance.WorldBossKey = webData.WorldBossKey;
        NGCCharacterMgr.Instance.SpecialKey = webData.SpecialKey;

        // Each entry is turned into an item; entries for which CreateItem returns null are
        // skipped, and the rest are flagged New before insertion.
        foreach (string kk in webData.TakeItems)
        {
            NGCItem newItem = NGCItem.CreateItem(kk);

            if (newItem != null)
            {
                newItem.New = true;
                NGCCharacterMgr.Instance.InsertItem(newItem, true);
            }
        }

        // Both checks must hold to continue. A loss, or a clear without enough equip points for
        // the next floor, ends in the result state and sends a fail statistic for curFloor.
        if(NGCInGameDefenseModeMgr.Instance.IsClear() && NGCInGameDefenseModeMgr.Instance.IsNextFloorEnoughEquipPoint())
        {
            NGCInGameDefenseModeMgr.Instance.GameWebStart();
        }
        else
        {
            NGCInGameDefenseModeMgr.Instance.ChangeState(NGCInGameDefenseModeMgr.STATE_TYPE.RESULT);
            NGCStatisticsMgr.Instance.Send_Scenario_DefenseMode_Fail(curFloor);
        }
    }
}
