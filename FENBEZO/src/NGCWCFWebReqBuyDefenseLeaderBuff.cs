/*
 * Buys the defense leader buff, product 3001, for the current character. The request sends the
 * character UID and that fixed product ID. On ErrorCode 0 the reply's grade info, gold and jewels
 * overwrite the character's values and the buff is registered with its end time. The battle mode
 * ruler panel, the money display and a success dialog are then shown. Other error codes and parse
 * failures go to the error code manager.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;
using SolriRel;

[Serializable]
public class NGCWCFWebResultReqBuyDefenseLeaderBuff
{
    public NGCWCFWebResultReqBuyDefenseLeaderBuff()
    {
    }

    public long Gold { get; set; }

    public long Jewel { get; set; }

    /// <summary>
    /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; }

    public int BuffId { get; set; }

    public long BuffEndTime { get; set; }

    public NGCWebAPIGradeInfo[] GradeInfo { get; set; }
}

public class NGCWCFWebReqBuyDefenseLeaderBuff : FLWCFWeb 
{
    private const int DefenseLeaderBuffId = 3001;

    public NGCWCFWebReqBuyDefenseLeaderBuff()
    {
    }


    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
		form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);
		form.Add("ProductID", DefenseLeaderBuffId);

        string json = JsonWriter.Serialize(form);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultReqBuyDefenseLeaderBuff resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultReqBuyDefenseLeaderBuff>.GetData(resultText, ref resultData) == true)
        {
            if (0 == resultData.ErrorCode)
            {
                NGCCharacterMgr.Instance.SetGradeInfo(resultData.GradeInfo);
                // Gold and jewels are set to the server's totals, narrowed from long to int, not
                // reduced by a price on the client.
                NGCCharacterMgr.Instance.Gold = (int)resultData.Gold;
                NGCCharacterMgr.Instance.Jewel = (int)resultData.Jewel;

                // The buff is keyed by the constant product ID, while BuffId and BuffEndTime come
                // from the reply.
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(DefenseLeaderBuffId, resultData.BuffEndTime, resultData.BuffId));

                LobbyMgr.root.UI_BattleMode.m_RulerInfo.show();
                LobbyMgr.root.UI_Main.UpdateMoney();

                BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Ruler_bless_Success, BSModalDlgMgr.TYPE.OK);

            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultData.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
        }
    }

    protected override void OnFail(string err)
    {
    }
}
