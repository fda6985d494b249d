/*
 * Sends a request with no form fields and ignores both the reply and any failure, so its only
 * effect is the server call itself.
 */
using UnityEngine;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;


public class NGCWCFWebSessionRefresh : FLWCFWeb
{
    public NGCWCFWebSessionRefresh()
    {

    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    }

    protected override void OnFail(string err)
    {
    }
}
