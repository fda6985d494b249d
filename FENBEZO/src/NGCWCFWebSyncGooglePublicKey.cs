/*
 * Syncs a Google key with the server. The request sends the locally stored key version, or 0 when
 * no key or version is saved. On ErrorCode 0 the reply's api_key is written to PlayerPrefs, and
 * the version too when it is nonzero. If the app uses IAB, the billing manager is then initialized
 * with the reply's private_key, and GoNext sends the attendance request.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;

[Serializable]
public class NGCWCFWebResultSyncGooglePublicKey
{
    public NGCWCFWebResultSyncGooglePublicKey()
    {
    }

    public string private_key { get; set; }

    public string api_key { get; set; }

    public int version { get; set; }

    /// <summary>
    /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; }
}

public class NGCWCFWebSyncGooglePublicKey : FLWCFWeb
{
    public NGCWCFWebSyncGooglePublicKey()
    {
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        string public_key = PlayerPrefs.GetString(DefineSystem.GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY);
        int public_key_version = PlayerPrefs.GetInt(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY);
        // A missing key forces version 0 even when a version is stored. For example, an empty key
        // with a stored version of 3 sends 0.
        if(string.IsNullOrEmpty(public_key) || public_key_version == 0)
        {
            public_key_version = 0;
        }

        form.Add("version", public_key_version);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultSyncGooglePublicKey resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultSyncGooglePublicKey>.GetData(resultText, ref resultData) == true)
        {
            if (resultData.ErrorCode == 0)
            {
                // A server version of 0 stores the api_key only when it is non-empty, reports the
                // case to Bugsnag, and leaves the stored version unchanged.
                if (resultData.version == 0)
                {
                    if(!string.IsNullOrEmpty(resultData.api_key) && resultData.api_key.Length != 0)
                    {
                        Bugsnag.Notify(new System.ArgumentException("Google Public Key Version is zero. Please check server [PurchaseSet] protocol !"));
                        PlayerPrefs.SetString(DefineSystem.GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY, resultData.api_key);
                    }
                }
                else
                {
                    PlayerPrefs.SetString(DefineSystem.GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY, resultData.api_key);
                    PlayerPrefs.SetInt(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY, resultData.version);
                }

                if (ComNGCApp.root.useIAB)
                {
                    IABMgr.Instance.Initialize(resultData.private_key, new DelegateBaseFunc(GoNext));
                }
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
    /// GoNext is passed only as the IAB initialization callback, so attendance is requested here
    /// only when IAB is used.
    /// </summary>
    void GoNext()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebAttendance(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ATTENDANCE);
    }

    protected override void OnFail(string err)
    {
    }
}
