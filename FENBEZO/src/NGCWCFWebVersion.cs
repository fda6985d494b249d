/*
 * Handles the version check request by delegation. Each FLWCFWeb hook forwards to an
 * IFunWebProcVersion built in the constructor from this request and the given VersionInfo, and
 * that object supplies the form data and handles success and failure.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;
using SolriRel;

[Serializable]
public class NGCWCFWebResultVersion
{
    public NGCWCFWebResultVersion()
    {
    }

    /// <summary>
    /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; }
}

public class NGCWCFWebVersion : FLWCFWeb
{
    IWebProcess webProc;

    public NGCWCFWebVersion( VersionInfo versionInfo_ ) { webProc = new IFunWebProcVersion( this, versionInfo_ ); }

    protected override bool OnProcessFormData( Dictionary<string, object> form ) { return webProc.OnProcessFormData( form ); }

    protected override void OnSuccess( string resultText ) { webProc.OnSuccess(resultText); }

    protected override void OnFail( string err ) { webProc.OnFail(err); }
}
