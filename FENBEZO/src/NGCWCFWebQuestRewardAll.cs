/*
 * Claims every available quest reward in one request with no form fields. Each quest ID the server
 * returns in RecvQuests is marked rewarded, reset and reported for its achievement, and is passed
 * to the quest panel if it is open. Then the total and every tab's rewardable count are set to
 * zero, and the panel and a reward dialog are updated.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebResultQuestRewardAll {
    public NGCWCFWebResultQuestRewardAll() {
    }

    public int ErrorCode { get; set; }
    public int[] RecvQuests { get; set; }
}

public class NGCWCFWebQuestRewardAll : FLWCFWeb {
    public NGCWCFWebQuestRewardAll() {
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form) {
        return true;
    }

    protected override void OnSuccess(string resultText) {
        NGCWCFWebResultQuestRewardAll wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultQuestRewardAll>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {

                // An empty RecvQuests array skips every update, including the counts and the
                // dialog.
                if (wcfResult.RecvQuests.Length > 0) {

                    foreach (int questID in wcfResult.RecvQuests) {
                        QuestMgr.Instance.RewardCompleteQuest(questID);
                        QuestMgr.Instance.ResetQuest(questID);
                        QuestMgr.Instance.GoogleAchievement(questID);

                        if (UIQuestPanel.root != null) {
                            UIQuestPanel.root.NotifyQuest(questID);
                        }
                    }

                    // Counts are set to zero outright instead of being decremented once per quest.
                    QuestMgr.Instance.rewardableCount = 0;
                    foreach (NGCWCFWebAPIQuestCountVo tabCount in QuestMgr.Instance.rewardableTabCount) {
                        tabCount.QuestRewardAbleCount = 0;
                    }

                    if (UIQuestPanel.root != null) {
                        UIQuestPanel.root.SetCompleteCount(QuestMgr.Instance.rewardableTabCount);
                        UIQuestPanel.root.ApplyAllReceiveButton(QuestMgr.Instance.rewardableCount);
                    }

                    BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.QuestReward_Description, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                }
            }
            else {
                NGCErrorCodeMgr.Instance.Process(wcfResult.ErrorCode, this);
            }
        }
        else {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
        }
    }

    protected override void OnFail(string err) {

    }
}
