/*
 * Sends a push event ID under the form key EventID. The success branch takes no action, so the
 * only visible effect is error reporting: a server error code or an unparsable response goes to
 * the error manager.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultGetPushMessageWhilePlaying
{
    public NGCWCFWebResultGetPushMessageWhilePlaying() { }

	public int					ErrorCode		{get; set;}
}

public class NGCWCFWebGetPushMessageWhilePlaying : FLWCFWeb
{

	//파라미터
	string _pushId;


	public NGCWCFWebGetPushMessageWhilePlaying(string pushId)
	{
		
		// Stored as given and sent unchanged as the EventID field.
		_pushId = pushId;
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		form.Add("EventID", _pushId);
		
		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultGetPushMessageWhilePlaying result = null;
		if( NGCWCFWebResult<NGCWCFWebResultGetPushMessageWhilePlaying>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(result.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process(((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULT_JSON_PARSING_FAILURE), this);
		}
	}

	protected override void OnFail( string err )
	{

	}	
}
