/*
 * Sends the login credentials plus OS version, language and market code, and on success starts a
 * signature check. A reply with error code 0 passes its RandCode to a new signature check request.
 * Other codes and unparseable replies go to the error code manager, and OnFail does nothing.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class IFunWebProcLogin : IWebProcess {
	FLWCFWeb _web;
	string welvivikToken;
	string userKey;
	string userKeyType;
	string geoIP;

	public IFunWebProcLogin(FLWCFWeb web, string welvivikToken_, string userKey_, string userKeyType_, string geoIP_) {
		_web = web;
		welvivikToken = welvivikToken_;
		userKey = userKey_;
		userKeyType = userKeyType_;
		geoIP = geoIP_;
	}

	public bool OnProcessFormData(Dictionary<string, object> form) {
		form.Add("NPAtoken", welvivikToken);
		form.Add("UserKey", userKey);
		form.Add("UserKeyType", userKeyType);
		form.Add("GeoIP", geoIP);
		form.Add("OSVersion", SystemInfo.operatingSystem);
		// Concatenating with an empty string sends the language type as its string form.
		form.Add("Language", "" + NGCGameDocument.Instance.Option.LanType);
		form.Add("Market", ComNGCApp.root.GetMarketCode());
		return true;
    }

	public void OnSuccess(string resultText) {
		// 정상적으로 서버에 접속
		// 정상적으로 유저 인증되었는지 확인

		NGCWCFWebResultLogin wcfResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultLogin>.GetData(resultText, ref wcfResult)) {
			if (wcfResult.ErrorCode == 0) {
				NGCWCFWebMgr.Instance.Process(new NGCWCFWebCheckSignature(wcfResult.RandCode), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHECK_SIGNATURE);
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
