/*
 * Sends a cooperation summon for the current character. On success it updates gold from the reply,
 * closes the cooperation UI and shows quest completion data from the reply. It also marks the
 * summon as processed and returns the board to the player's own summons. Finally it queues a fresh
 * cooperation list request.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebSummonCooperation_Send : FLWCFWeb {
    NGCItemSummon m_Info;

    public NGCWCFWebSummonCooperation_Send(NGCItemSummon info) {
        m_Info = info;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form) {
        // WCF Require Values
        form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);
        form.Add("ItemUID", m_Info.ItemUID);
        return true;
    }

    protected override void OnSuccess(string resultText) {
        NGCWCFWebResultDefaultAndGold wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultDefaultAndGold>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {
                // Success Protocol
                NGCCharacterMgr.Instance.Gold = wcfResult.Gold;
                LobbyMgr.root.UI_Main.UpdateMoney();

                LobbyMgr.root.UI_Summon_Board.UI_Cooperation.BN_Close();
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText, true);

                // The status is set locally here, ahead of the list request queued below.
                m_Info.Status = NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED;

                LobbyMgr.root.UI_Summon_Board.BN_MySummon();

                // 아이템 리스트
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonList_Cooperation(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_LIST);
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
