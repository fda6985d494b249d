/*
 * Requests the PvP tournament ranking for one class. The class number given at construction is
 * sent as the "Class" form field. A parsed reply with ErrorCode 0 is handed to the PvP lobby UI,
 * and a nonzero code or an unparsable reply goes to the error code manager.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebPvPTournamentRank : FLWCFWeb
{
    private int m_nClass;

    public NGCWCFWebPvPTournamentRank(int nClass)
    {
        m_nClass = nClass;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("Class", m_nClass);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultPvPTournamentRank resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultPvPTournamentRank>.GetData(resultText, ref resultData) == true)
        {
            if (resultData.ErrorCode == 0)
            {
                LobbyMgr.root.selPvPMode.UI_T_Lobby.SetWebData(resultData);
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

    /// <summary>
    /// Does nothing when the request fails, so the lobby's ranking data is left as it was.
    /// </summary>
    protected override void OnFail(string err)
    {
    }
}
