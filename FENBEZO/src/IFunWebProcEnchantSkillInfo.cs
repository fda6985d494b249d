/*
 * Applies enchant levels from a server reply to the character's skill tree, then starts the next
 * request in the chain. SetData is static so other handlers can run it on their own reply text, as
 * the character-creation handler does; OnSuccess just calls it. Once every level is set, the card
 * dictionary is initialised with GoNext as its callback, and GoNext queues a Google public key
 * sync request. Parse failures and nonzero error codes go to the error code manager and make
 * SetData return false.
 */
using System;
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class IFunWebProcEnchantSkillInfo : IWebProcess {
    FLWCFWeb _web;

    public IFunWebProcEnchantSkillInfo(FLWCFWeb web) {
        _web = web;
    }

    public bool OnProcessFormData(Dictionary<string, object> form) {
        return true;
    }

    public void OnSuccess(string resultText) {
        SetData(_web, resultText);
    }

    public static bool SetData(FLWCFWeb _web, string resultText) {
        bool bRes = false;
        NGCWCFWebResultEnchantSkillInfo wcfResult = null;
        if(NGCWCFWebResult<NGCWCFWebResultEnchantSkillInfo>.GetData(resultText, ref wcfResult)) {
            if(wcfResult.ErrorCode == 0) {
                foreach(NGCWCFWebAIPEnchantSkillInfoVo info in wcfResult.EnchantSkillList) {
                    // SkillLinkId is read as decimal digits: the first is the job, the second the
                    // skill type, and the third and fourth the skill ID. For example, 1203 gives
                    // job 1, type 2 and skill 3. The ID needs at least four digits for the
                    // Substring calls to succeed.
                    int job = Convert.ToInt32(info.SkillLinkId.ToString().Substring(0, 1));
                    int skillType = Convert.ToInt32(info.SkillLinkId.ToString().Substring(1, 1));
                    int skillID = Convert.ToInt32(info.SkillLinkId.ToString().Substring(2, 2));

                    BSSkillLink skillLink = null;

                    // The type digit decides which skill enum the skill ID is cast to before the
                    // lookup.
                    switch((DefineNGCGamePlay.SKILL_TYPE)skillType) {
                        case DefineNGCGamePlay.SKILL_TYPE.ACTIVE:
                            skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)skillID);
                            break;
                        case DefineNGCGamePlay.SKILL_TYPE.BUFF:
                            skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_BUFF_TYPE)skillID);
                            break;
                        case DefineNGCGamePlay.SKILL_TYPE.PASSIVE:
                            skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink((DefineNGCGamePlay.SKILL_PASSIVE_TYPE)skillID);
                            break;
                    }

                    skillLink.EnchantLevel = info.Enchant;
                }

                // -------------------------------------
                // 카드 사전의 남의 카드 부분 초기화
                NGCGameDocument.Instance.CardDic.Initialization(GoNext);
                // -------------------------------------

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

    /// <summary>
    /// Runs when the card dictionary initialisation invokes it as a callback, and queues the Google
    /// public key sync request.
    /// </summary>
    public static void GoNext() {
        // 구글 Public Key 받기
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebSyncGooglePublicKey(),
                                        DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SYNC_GOOGLE_PUBLIC_KEY);
    }

    public void OnFail(string err) {

    }
}
