/*
 * Requests the reward for one quest and, on success, updates local quest state and counts without
 * fetching the list again. The category and quest ID are kept for these local updates, while the
 * request itself sends the chain quest ID when one is set. Success also advances tutorial 41 if it
 * is playing, refreshes the quest panel when it exists, and shows a reward dialog.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebResultQuestReward {
    public NGCWCFWebResultQuestReward() {
    }

    public int ErrorCode { get; set; }
}

public class NGCWCFWebQuestReward : FLWCFWeb {
    int _questCategoryType;
    int _questID;
    int _chainQuestID;

    public NGCWCFWebQuestReward(int questCategoryType, int questID, int chainQuestID) {
        _questCategoryType = questCategoryType;
        _questID = questID;
        _chainQuestID = chainQuestID;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form) {

        // A chain quest ID above 0 replaces the quest ID in the request: quest 10 with chain 25
        // sends 25, and with chain 0 it sends 10. The local updates below still use _questID.
        int questID = (_chainQuestID > 0) ? _chainQuestID : _questID;

        form.Add("QuestID", questID);

        return true;
    }

    protected override void OnSuccess(string resultText) {
        NGCWCFWebResultQuestReward wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultQuestReward>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {

                if(TutorialMgr.Instance.IsMatchPlayingTutorialID(41) == true) {
                    TutorialMgr.Instance.recvEvent(141, 0);
                    TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Quest;
                }

                QuestMgr.Instance.RewardCompleteQuest(_questID);
                QuestMgr.Instance.ResetQuest(_questID);
                QuestMgr.Instance.GoogleAchievement(_questID);
                // Both the total and the matching category's tab count drop by one for the single
                // claimed reward.
                QuestMgr.Instance.rewardableCount--;
                foreach (NGCWCFWebAPIQuestCountVo tabCount in QuestMgr.Instance.rewardableTabCount) {
                    if (tabCount.QuestCategoryType == _questCategoryType) {
                        tabCount.QuestRewardAbleCount--;
                    }
                }

                if (UIQuestPanel.root != null) {
                    UIQuestPanel.root.NotifyQuest(_questID);
                    UIQuestPanel.root.SetCompleteCount(QuestMgr.Instance.rewardableTabCount);
                    UIQuestPanel.root.ApplyAllReceiveButton(QuestMgr.Instance.rewardableCount);
                }

                BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.QuestReward_Description, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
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
