/*
 * Builds the form for a character-creation request and handles the reply. The constructor stores
 * the job code and name, and OnProcessFormData sends them along with the push payload and a
 * product ID chosen from the job code. When the reply has error code 0, OnSuccess sends statistics
 * and applies the new character to the character manager. It then feeds the same reply text
 * through the signature, enter-server and enchant-skill handlers in that order, stopping at the
 * first one that returns false. Nonzero codes and replies that fail to parse go to the error code
 * manager.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class IFunWebProcCreateCharacter : IWebProcess {
    FLWCFWeb _web;
    int _jobCode;
    string _name;

    public IFunWebProcCreateCharacter(FLWCFWeb web, int jobCode, string name) {
        _web = web;
        _jobCode = jobCode;
        _name = name;
    }

    public bool OnProcessFormData(Dictionary<string, object> form) {
        form.Add("JobCode", _jobCode);
        form.Add("Name", _name);
        form.Add("EventID", ComNGCApp.root.GetPushPayLoad());

        // Job codes 2 and 3 map to their own cash shop product IDs, and every other code sends 0;
        // for example, job code 1 sends ProductID 0.
        if(_jobCode == 2) {
            form.Add("ProductID", NGCDataMgr.Instance.DataVar.cashShopInfo.CreateWomanWarriorCashShopID);
        }
        else if(_jobCode == 3) {
            form.Add("ProductID", NGCDataMgr.Instance.DataVar.cashShopInfo.CreateWizardCashShopID);
        }
        else {
            form.Add("ProductID", 0);
        }

        return true;
    }

    public void OnSuccess(string resultText) {
        NGCWCFWebResultCharacterAdd wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultCharacterAdd>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {
                NGCStatisticsMgr.Instance.Send_CashShop_GetCharacter((DefineNGCGamePlay.CHARACTER_CLASS)_jobCode, wcfResult);

                // Local - Cohort - 신규 사용자 추적
                NGCStatisticsMgr.Instance.SetCohort_Have_Character(_jobCode);
                // Local - 신규 사용자 퍼널
                NGCStatisticsMgr.Instance.Send_NewUserFunnel(DefineStatistics.NewUserFunnel_Event.Selecthero_NEEDSNRU);
                // MAT - 신규 캐릭터 생성
                NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.Registration);

                NGCCharacterMgr.Instance.SetValueOnCharacterAdd(wcfResult);

                // Each later step parses the same reply text again, and a false result from any of
                // them skips the steps after it.
                if (NGCWCFWebCheckSignature.SetData(_web, resultText) == false) {
                    return;
                }

                if (IFunWebProcEnterGameServer.SetData(_web, resultText) == false) {
                    return;
                }

                if(IFunWebProcEnchantSkillInfo.SetData(_web, resultText) == false) {
                    return;
                }
            }
            else {
                NGCErrorCodeMgr.Instance.Process(wcfResult.ErrorCode, _web);
            }
        }
        else {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, _web);
        }
    }

    public void OnFail(string err) {

    }
}
