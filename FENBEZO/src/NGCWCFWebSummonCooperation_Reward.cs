/*
 * Collects the reward of a finished cooperation summon. On success, the reply's ItemInfo string
 * becomes a new item flagged New, which is inserted into the character's items and shown in the
 * summon result UI. The summon item itself is then deleted and the board switches to the player's
 * own summons. QuestSummonEnd also switches the board to own summons.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebResultSummonCooperation_Reward {
    public NGCWCFWebResultSummonCooperation_Reward() {
    }

    public int ErrorCode { get; set; }
    public string ItemInfo { get; set; }
}

public class NGCWCFWebSummonCooperation_Reward : FLWCFWeb {
    NGCItemSummon m_Info;

    public NGCWCFWebSummonCooperation_Reward(NGCItemSummon info) {
        m_Info = info;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form) {
        // WCF Require Values
        form.Add("ItemUID", m_Info.ItemUID);
        return true;
    }

    protected override void OnSuccess(string resultText) {
        NGCWCFWebResultSummonCooperation_Reward wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultSummonCooperation_Reward>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {
                // Success Protocol
                NGCItem item = NGCItem.CreateItem(wcfResult.ItemInfo);
                item.New = true;

                NGCCharacterMgr.Instance.InsertItem(item, false);

                LobbyMgr.root.UI_Summon_Result.Show(item, true);
                // m_Info is deleted only after the reward item has been inserted, and only on
                // error code 0, so a failed claim keeps the summon.
                NGCCharacterMgr.Instance.DeleteItem(m_Info);
                LobbyMgr.root.UI_Summon_Board.BN_MySummon();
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

    public void QuestSummonEnd(object p_obj, List<int> completeQuestIDList) {
        LobbyMgr.root.UI_Summon_Board.BN_MySummon();
    }
}
