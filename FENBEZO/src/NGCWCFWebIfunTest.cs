/*
 * A request whose result handlers take no action and which returns the form without adding fields.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;
using JsonFx.Json;

public class NGCWCFWebIfunTest : FLWCFWeb
{
    public NGCWCFWebIfunTest()
    {
    }

    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
		string jsonStringForm = JsonWriter.Serialize(form);
        
		return true;
    }

    protected override void OnSuccess( string resultText )
    {

    }

	protected override void OnFail( string err )
	{

	}	
}
