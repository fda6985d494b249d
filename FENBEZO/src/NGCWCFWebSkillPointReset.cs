/*
 * Resets the character's skill points on the server with an empty form. On ErrorCode 0 the reply's
 * gold and remaining skill points are stored, the money display and skill panel are refreshed,
 * enchanted skills are reset and the reset popup is closed. Error codes and parse failures go to
 * the error code manager.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;

[Serializable]
public class NGCWCFWebResultSkillPointReset
{
    public NGCWCFWebResultSkillPointReset()
    {
    }

    /// <summary>
    /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; }

    public short RemainSkillPoint { get; set; }

    public long Gold { get; set; }

}

public class NGCWCFWebSkillPointReset : FLWCFWeb
{
    public NGCWCFWebSkillPointReset()
    {

    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultSkillPointReset resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultSkillPointReset>.GetData(resultText, ref resultData) == true)
        {
            if (0 == resultData.ErrorCode)
            {
                NGCCharacterMgr.Instance.SetGold((int)resultData.Gold);
                LobbyMgr.root.UI_Main.UpdateMoney();

                NGCCharacterMgr.Instance.SetRemainSkillPoint(resultData.RemainSkillPoint);
                UISkillPanel.root.SetupSkillPoint(resultData.RemainSkillPoint);
                UISkillPanel.root.ResetEnchantSkill();
                UISkillPanel.root.ShowSelSkillInfo();

                UISkillPanel.root.DiasblePopupSkillPointReset();
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultData.ErrorCode, this);
            }
            // ReleaseSendResetFlag runs on every parsed reply and again on the parse-failure path,
            // so the panel's pending-reset flag is cleared whatever the result. OnFail does not
            // clear it.
            UISkillPanel.root.ReleaseSendResetFlag();
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
            UISkillPanel.root.ReleaseSendResetFlag();
        }
    }

    protected override void OnFail(string err)
    {
    }
}
