/*
 * Leaves the current map through a server request that sends only the character UID. On a zero
 * ErrorCode it stops repeat play, clears the friend equip slot and exits the in-game scene. Other
 * codes and parse failures go to NGCErrorCodeMgr.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

#region Web 응답 클래스
public class NGCWCFWebResultMapExit
{
    public NGCWCFWebResultMapExit()
    {}


    public int ErrorCode
    {
        get;
        set;
    }
}
#endregion

public class NGCWCFWebMapExit : FLWCFWeb
{
    public NGCWCFWebMapExit()
	{}

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);

        string jsonStr = JsonWriter.Serialize(form);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultMapExit webData = null;
        if (NGCWCFWebResult<NGCWCFWebResultMapExit>.GetData(resultText, ref webData))
        {
            if (webData.ErrorCode == 0)
            {
                // RepeatProcess is cleared and the friend slot emptied before
                // ExitInGameFromStageClear runs.
                NGCInGameStoryModeMgr.Instance.RepeatProcess = false;
                NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(DefineNGCGamePlay.EQUIP_TYPE.FRIEND);
                NGCInGameStoryModeMgr.Instance.ExitInGameFromStageClear();
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this, null);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process(DefineErrorCode.Server_Return_Data_Error, this, null);
        }
    }

    protected override void OnFail(string err)
    {
    }
}
