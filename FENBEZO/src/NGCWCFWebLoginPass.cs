/*
 * Defines the login reply classes and two login requests. NGCWCFWebLogin hands form building and
 * both callbacks to an IFunWebProcLogin built from its constructor arguments.
 * NGCWCFWebLoginPassWELVIVIK sends a user key and, on success, chains a CHECK_SIGNATURE request
 * that carries the returned RandCode.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class MapAutoRestartInfo
{
    public long ExpireTime { get; set; }
}

public class NGCWCFWebResultLogin
{
    public NGCWCFWebResultLogin()
    {
    }

    /// <summary>
    /// 암호화에 사용되는 Salt, 인증유저에 대한 인증을 위해 수신한다.
    /// </summary>
    public string RandCode { get; set; }
    public int ErrorCode { get; set; }

}

public class NGCWCFWebLogin : FLWCFWeb
{
    /// <summary>
    /// This is created in the constructor and is not reassigned, so every callback goes to the same
    /// IFunWebProcLogin instance.
    /// </summary>
    private IWebProcess webProc = null;

    public NGCWCFWebLogin(string welvivikToken, string userKey, string userKeyType, string geoIP)
    {
        webProc = new IFunWebProcLogin(this, welvivikToken, userKey, userKeyType, geoIP);
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        return webProc.OnProcessFormData(form);
    }

    protected override void OnSuccess(string resultText)
    {
        webProc.OnSuccess(resultText);
    }

    protected override void OnFail(string err)
    {
        webProc.OnFail(err);
    }
}

public class NGCWCFWebLoginPassWELVIVIK : FLWCFWeb
{
    private string _userKey;

    public NGCWCFWebLoginPassWELVIVIK(string userKey)
    {
        _userKey = userKey;
    }
    
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        // The form carries only the UserKey given to the constructor; no character UID is added.
        form.Add("UserKey", _userKey);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultLogin webData = null;
        if (NGCWCFWebResult<NGCWCFWebResultLogin>.GetData(resultText, ref webData))
        {
            if (webData.ErrorCode == 0)
            {
                // The signature step starts only after a zero ErrorCode, and the RandCode received
                // here is passed straight to NGCWCFWebCheckSignature.
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebCheckSignature(webData.RandCode),
                    DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHECK_SIGNATURE);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this);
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
