/*
 * Sends the client contents version and the resource version, then passes the server's verdict to
 * the patch manager. Error codes 0, 7, 8 and 9 go to PatchMgr as an ERROR_NO value. Any other
 * code, or a reply that fails to parse, goes to the error code manager.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class IFunWebProcVersion : IWebProcess {
	FLWCFWeb web;
	int client;
	int resource;

	public IFunWebProcVersion(FLWCFWeb web_, VersionInfo versionInfo_) {
		web = web_;
		// 클라이언트 버전 통합관리
		client = versionInfo_.GetContentsVersion();
		resource = versionInfo_.resource;
	}

	public bool OnProcessFormData(Dictionary<string, object> form) {
		form.Add("client", client);
		form.Add("resource", resource);

		string stt = JsonWriter.Serialize(form);
        
		return true;
	}

	public void OnSuccess(string resultText) {
		// 정상적으로 서버에 접속
		// 실패 시 Error 처리
		// ex) 클라이언트 버전을 확인해주세요
		NGCWCFWebResultVersion wcfResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultVersion>.GetData(resultText, ref wcfResult)) {

			if (wcfResult.ErrorCode == 0 ||
				wcfResult.ErrorCode == 7 ||
				wcfResult.ErrorCode == 8 ||
				wcfResult.ErrorCode == 9) {

				PatchMgr.Instance.ResultServerVersionCallBack((DefineError.ERROR_NO)wcfResult.ErrorCode);
			}
			else {
				NGCErrorCodeMgr.Instance.Process(wcfResult.ErrorCode, web);
			}
		}
		else {
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, web);
		}
	}

	public void OnFail(string err) {
		
	}
}
