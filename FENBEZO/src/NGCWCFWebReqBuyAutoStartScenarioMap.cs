/*
 * Buys the auto-start pass for scenario maps and applies the reply. The request sends the
 * character UID and the product ID, and OnSuccess forwards to the public static SetData, which can
 * also be called with isFree set and any FLWCFWeb as the request. On ErrorCode 0, SetData stores
 * the server end time, turns on and saves the auto-start option, and shows the remaining-time
 * dialog. Only the paid path also refreshes grade info, jewels and the money display and sends a
 * cash shop statistic.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;


[Serializable]
public class NGCWCFWebResultReqBuyAutoStartScenarioMap
{
    public NGCWCFWebResultReqBuyAutoStartScenarioMap()
    {
    }

    /// <summary>
    /// /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; }

    public long Jewel { get; set; }

    public long EndTime { get; set; }

    public NGCWebAPIGradeInfo[] GradeInfo { get; set; }
}

public class NGCWCFWebReqBuyAutoStartScenarioMap : FLWCFWeb {

    public int productID;
    private BSModalDlgMgr.DelegateFunc callFunc;

	public NGCWCFWebReqBuyAutoStartScenarioMap(int productID_, BSModalDlgMgr.DelegateFunc callFunc_)
    {
        this.callFunc = callFunc_;
        this.productID = productID_;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
		form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);
		form.Add("ProductID", this.productID);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        SetData(this, resultText, this.callFunc);
    }

    public static void SetData(FLWCFWeb web, string resultText, BSModalDlgMgr.DelegateFunc callFunc, bool isFree = false )
    {
        NGCWCFWebResultReqBuyAutoStartScenarioMap resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultReqBuyAutoStartScenarioMap>.GetData(resultText, ref resultData) == true)
        {
            if (0 == resultData.ErrorCode)
            {
                // EndTime is stored as the repeat end tick before the remaining time is checked,
                // so the check sees the new deadline. Its hr, min and sec outputs are not used
                // here.
                NGCCharacterMgr.Instance.StoryMapRepeatEndTimeTick = resultData.EndTime;
                int hr, min, sec;
                NGCCharacterMgr.Instance.checkAutoStartRemainingTime(out hr, out min, out sec);

				NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap = true;
				NGCGameDocument.Instance.Option.SaveOption(false);

                if (isFree)
                {
                    BSModalDlgMgr.root.modalPanel.ShowDlg_CheckAutoTime(string.Empty, 210810010, BSModalDlgMgr.TYPE.OK, callFunc, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                }
                else
                {
                    BSModalDlgMgr.root.modalPanel.ShowDlg_CheckAutoTime(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.BuySucces), 210810010, BSModalDlgMgr.TYPE.OK, callFunc, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

                    NGCCharacterMgr.Instance.SetGradeInfo(resultData.GradeInfo);
                    // Jewel arrives as a long and is narrowed to int here.
                    NGCCharacterMgr.Instance.SetJewel((int)resultData.Jewel);
                    LobbyMgr.root.UI_Main.UpdateMoney();


                    // This cast expects web to be an NGCWCFWebReqBuyAutoStartScenarioMap on the
                    // paid path. Callers passing another request type must set isFree to true so
                    // this line is not reached.
                    NGCWCFWebReqBuyAutoStartScenarioMap reqBuyAutoStartScenarioMap = (NGCWCFWebReqBuyAutoStartScenarioMap)web;

                    NGCStatisticsMgr.Instance.Send_CashShop(reqBuyAutoStartScenarioMap.productID);
                }
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultData.ErrorCode, web);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, web);
        }
    }

    protected override void OnFail(string err)
    {
    }
}
