/*
 * Joins a cooperation summon by sending its item UID, and on success applies the cost and progress
 * locally. Each resource in the summon's ResList is reduced in the inventory by the matching
 * ResCntList count, and the join count goes up by one. The cooperation UI closes once joins reach
 * InvolvedCnt, and otherwise shows the item again. The board item is refreshed and a reward popup
 * is shown, while QuestSummonEnd is empty.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebSummonCooperation_Join : FLWCFWeb {
    NGCItemSummon m_Info;

    public NGCWCFWebSummonCooperation_Join(NGCItemSummon info) {
        m_Info = info;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form) {
        // WCF Require Values
        form.Add("ItemUID", m_Info.ItemUID);
        return true;
    }

    protected override void OnSuccess(string resultText) {
        NGCWCFWebResultDefault wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {
                // Success Protocol
                NGCItemSummon item = LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Item;
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText, true);
                // Data Change Local
                for (int i = 0; i < m_Info.ResList.Length; i++) {
                    NGCItemStuff itemStuff = (NGCItemStuff)NGCCharacterMgr.Instance.ChaInven.FindItem_ID(m_Info.ResList[i]);
                    itemStuff.SetTakeCount(itemStuff.TakeCount - m_Info.ResCntList[i]);
                }

                m_Info.JoinCount++;

                if (m_Info.JoinCount == m_Info.InvolvedCnt) {
                    LobbyMgr.root.UI_Summon_Board.UI_Cooperation.BN_Close();
                }
                else {
                    LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Show(m_Info);
                }

                LobbyMgr.root.UI_Summon_Board.UI_CooperationBoard.RefreshItem(m_Info);
                LobbyMgr.root.UI_Summon_Board.UI_RewardPopup.Show(m_Info, 1);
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
    }
}
