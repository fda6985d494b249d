/*
 * Defines the quest list reply shapes and a request that fetches one page of quests for a
 * category. The page is merged into the quest manager and, when it is open, the quest panel.
 * NGCWCFWebQuestList only forwards its three callbacks to an IFunWebProcQuestList built with
 * itself as the web object. SetData is static and casts the process object back to read page,
 * category and reward flag. Page 1 or lower clears existing quests and panel data, so later pages
 * append to them.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebAPIQuestVo {
    public NGCWCFWebAPIQuestVo() {
    }

    public int QuestID { get; set; }
    public int CompleteCount { get; set; }
    public int GoalCount { get; set; }
    public int CompleteType { get; set; }
    public System.Int64 RegTime { get; set; }
    public QuestMission[] Missions { get; set; }

    public class QuestMission {
        public QuestMission() {
        }

        public int MissionID { get; set; }
        public int CompleteCount { get; set; }
        public int GoalCount { get; set; }
    }
}

public class NGCWCFWebAPIQuestCountVo {
    public NGCWCFWebAPIQuestCountVo() {
    }

    public int QuestCategoryType { get; set; }
    public int QuestRewardAbleCount { get; set; }
}

public class NGCWCFWebResultQuestList {
    public NGCWCFWebResultQuestList() {
    }

    public NGCWCFWebAPIQuestVo[] QuestList { get; set; }
    public NGCWCFWebAPIQuestCountVo[] QuestCountList { get; set; }
    public int RewardCount { get; set; }
    public int ErrorCode { get; set; }
}

public class NGCWCFWebQuestList : FLWCFWeb {
    /// <summary>
    /// Receives every form, success and failure callback for this request.
    /// </summary>
    IWebProcess webProc;

    public NGCWCFWebQuestList(int questCategoryType, int page, bool isReward) {
        webProc = new IFunWebProcQuestList(this, questCategoryType, page, isReward);
    }

	protected override bool OnProcessFormData(Dictionary<string, object> form) {
        return webProc.OnProcessFormData(form);
    }

	protected override void OnSuccess(string resultText) {
        webProc.OnSuccess(resultText);
	}

	protected override void OnFail(string err) {
        webProc.OnFail(err);
	}
}

public class IFunWebProcQuestList : IWebProcess {

    FLWCFWeb _web;
    int _questCategoryType;
    int _page;
    bool _isReward;

    public IFunWebProcQuestList(FLWCFWeb web, int questCategoryType, int page, bool isReward) {
        _web = web;
        _questCategoryType = questCategoryType;
        _page = page;
        _isReward = isReward;
    }

    public bool OnProcessFormData(Dictionary<string, object> form) {
        form.Add("QuestCategoryType", _questCategoryType);
        form.Add("Page", _page);
        form.Add("IsReward", _isReward);
        return true;
    }

    public void OnSuccess(string resultText) {

        if (SetData(_web, this, resultText) == true) {
            // When category 3 is loaded while tutorial 40 is playing, tutorial event 140 is sent
            // and the tutorial moves to the lobby quest screen; this runs only after SetData
            // succeeds.
            if (_questCategoryType == 3) {
                if (TutorialMgr.Instance.IsMatchPlayingTutorialID(40) == true) {
                    TutorialMgr.Instance.recvEvent(140, 0);
                    TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Quest;
                }
            }
        }

	}

    public static bool SetData(FLWCFWeb _web, IWebProcess _webProc, string resultText) {
        bool bRes = false;

        NGCWCFWebResultQuestList wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultQuestList>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {

                // The cast requires _webProc to be an IFunWebProcQuestList; any other IWebProcess
                // throws InvalidCastException.
                if (((IFunWebProcQuestList)_webProc)._page <= 1) {
                    QuestMgr.Instance.ClearQuest();
                }

                QuestMgr.Instance.GatherQuestData();
                List<int> addQuestIDs = new List<int>();
                // A null QuestList leaves addQuestIDs empty, so the category is gathered with no
                // IDs and NextPage is not called.
                if(wcfResult.QuestList != null)
                {
                    foreach (NGCWCFWebAPIQuestVo info in wcfResult.QuestList)
	                {
                        // Only quests with progress or missions update their stored info, but
                        // every returned ID is gathered. For example, a quest with CompleteCount 0
                        // and no missions is listed without SetWebQuestInfo.
                        if (info.CompleteCount > 0 || info.Missions != null) {
		                    QuestMgr.Instance.SetWebQuestInfo(info);
                        }

                        addQuestIDs.Add(info.QuestID);
	                }
                }

                QuestMgr.Instance.GatherQuestList(((IFunWebProcQuestList)_webProc)._questCategoryType, addQuestIDs);

                // Reward counts are replaced only when the request asked for them, and the panel
                // reads them back from the quest manager below.
                if (((IFunWebProcQuestList)_webProc)._isReward == true) {
                    QuestMgr.Instance.rewardableCount = wcfResult.RewardCount;
                    QuestMgr.Instance.rewardableTabCount = wcfResult.QuestCountList;
                }

                if (UIQuestPanel.root != null) {
                    if (((IFunWebProcQuestList)_webProc)._page <= 1) {
                        UIQuestPanel.root.ClearData();
                    }

                    UIQuestPanel.root.GatherQuestList(((IFunWebProcQuestList)_webProc)._questCategoryType, addQuestIDs);
                    UIQuestPanel.root.NotifyTab();

                    if (((IFunWebProcQuestList)_webProc)._isReward == true) {
                        UIQuestPanel.root.SetCompleteCount(QuestMgr.Instance.rewardableTabCount);
                        UIQuestPanel.root.ApplyAllReceiveButton(QuestMgr.Instance.rewardableCount);
                    }

                    // The panel is moved to the next page only when this reply added quests.
                    if(addQuestIDs.Count > 0) {
                        UIQuestPanel.root.NextPage((DefineNGCGamePlay.QUEST_CATEGORY_TYPE)((IFunWebProcQuestList)_webProc)._questCategoryType);
                    }
                }

                bRes = true;
            }
            else {
                NGCErrorCodeMgr.Instance.Process(wcfResult.ErrorCode, _web);
            }
        }
        else {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, _web);
        }

        return bRes;
    }

    public void OnFail(string err) {

    }

}
