/*
 * Sends the selected character's UID to enter the game server and applies the reply. SetData is
 * static so the character-creation handler can reuse it on its own reply. It stores the enter
 * data, sets the selected map from the character's last scenario map and creates the character. It
 * then locks customization resources to the selected character, unloads the rest and clears the
 * last battle mode. It returns true only when parsing succeeds and the error code is 0.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class IFunWebProcEnterGameServer : IWebProcess {

    FLWCFWeb _web;
    string _charIdx;

    public IFunWebProcEnterGameServer(FLWCFWeb web, string charIdx) {
        _web = web;
        _charIdx = charIdx;
    }

    public bool OnProcessFormData(Dictionary<string, object> form) {
        form.Add("CharacterUID", _charIdx);
        return true;
    }

    public void OnSuccess(string resultText) {
        SetData(_web, resultText);
    }

    public static bool SetData(FLWCFWeb _web, string resultText) {
        bool bRes = false;

        NGCWCFWebResultEnterGameServer wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultEnterGameServer>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {
                NGCCharacterMgr.Instance.GameEnterData = wcfResult;

                // 현재 위치 하드코딩
                NGCMapMgr.Instance.SelMapID = NGCCharacterMgr.Instance.SelCharacter.LastEnterScenarioMapIdx;

                // The card dictionary is reset only when CreateCharacter returns true.
                if (NGCCharacterMgr.Instance.CreateCharacter(NGCCharacterMgr.Instance.SelCharacter, wcfResult.GuildUID,wcfResult.GuildImageVersion)) {
                    NGCGameDocument.Instance.CardDic.reset();
                }
                NGCGameDocument.Instance.ChaCustomization.LockAtSelCharacter();
                NGCGameDocument.Instance.ChaCustomization.UnloadExceptLockRes();
                NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.NONE;

                bRes = true;
            }
            else {
                NGCErrorCodeMgr.Instance.Process(wcfResult.ErrorCode, _web);
            }
        }
        else {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, _web);
        }

        return bRes;
    }

    public void OnFail(string err) {

    }
}
