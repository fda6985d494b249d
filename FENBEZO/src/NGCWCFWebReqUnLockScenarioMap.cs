/*
 * Sends the player's answers to unlock a scenario map, together with the character UID. ErrorCode
 * 0 and ErrorCode 1120 both reach the callback as the code's decimal text, so the caller tells
 * them apart by "0" or "1120". Any other code is shown directly as a dialog rather than going
 * through the error code manager.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;

[Serializable]
public class NGCWCFWebResultReqUnLockScenarioMap
{
    public NGCWCFWebResultReqUnLockScenarioMap()
    {
    }

    /// <summary>
    /// /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; }
}

public class NGCWCFWebReqUnLockScenarioMap : FLWCFWeb
{
    private int[] m_Answers;
    private DelegateResourceResultFunc m_CallbackFunc;
    
	public NGCWCFWebReqUnLockScenarioMap(int[] answers_, DelegateResourceResultFunc callbackFunc_)
    {
        m_Answers = answers_;
        m_CallbackFunc = callbackFunc_;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("Answers", m_Answers);
		form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);
		
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultReqUnLockScenarioMap resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultReqUnLockScenarioMap>.GetData(resultText, ref resultData) == true)
        {
            if(0 == resultData.ErrorCode)
            {
                if (null != m_CallbackFunc)
                {
                    m_CallbackFunc(resultData.ErrorCode.ToString());
                }
            }
            else if(1120 == resultData.ErrorCode)
            {                
                if(null != m_CallbackFunc)
                {
                    m_CallbackFunc(resultData.ErrorCode.ToString());
                }
            }
            else
            {
                BSModalDlgMgr.root.ShowDlg(resultData.ErrorCode, BSModalDlgMgr.TYPE.OK);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
        }

        // The callback is cleared after every reply, parsed or not, so a later OnSuccess on this
        // object cannot invoke it again.
        m_CallbackFunc = null;
    }

    protected override void OnFail(string err)
    {
        // A failed request shows the error text in an OK dialog, unlike most requests in this
        // group.
        BSModalDlgMgr.root.ShowDlg(err, BSModalDlgMgr.TYPE.OK);
    }
}
