/*
 * Defines two requests and their response classes. The enter-game-server request hands all three
 * steps (form building, success and failure) to an IFunWebProcEnterGameServer built from the
 * caller's character index. The environment-option request sends the friend-notify flag. Only
 * after the server answers with the success code does it copy that same flag into the local game
 * option, so the local setting changes only once the server accepts it.
 */
using System.Collections.Generic;
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultEnterGameServer
{
    public NGCWCFWebResultEnterGameServer() { }


	public int				ErrorCode						{get; set;}
	public string			GuildUID						{get; set;}
	public int				GuildImageVersion				{get; set;}
	public string			TowerBattleCharacterUID			{get; set;}	
}

public class NGCWCFWebEnterGameServer : FLWCFWeb
{
    /// <summary>
    /// Built once in the constructor with this request as its owner; the three overrides only
    /// forward to it.
    /// </summary>
    IWebProcess webProc;
    public NGCWCFWebEnterGameServer(string charIdx)
    {
        webProc =  new IFunWebProcEnterGameServer(this, charIdx);
    }

    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
        return webProc.OnProcessFormData( form );
    }

    protected override void OnSuccess( string resultText )
    {
        webProc.OnSuccess( resultText );
    }

	protected override void OnFail( string err )
	{
        webProc.OnFail( err );
	}

}

public class NGCWCFWebResultEnvironmentOption
{
    public NGCWCFWebResultEnvironmentOption() { }

	public int		ErrorCode		{get; set;}
}

public class NGCWCFWebEnvironmentOption : FLWCFWeb
{
	private bool	isOnFriendNotify;

	public NGCWCFWebEnvironmentOption( bool isOnFriendNotify_ )
	{
		isOnFriendNotify = isOnFriendNotify_;
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		// The friend-notify flag goes out under the key isEnvironmentOption.
		form.Add( "isEnvironmentOption", isOnFriendNotify );

		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultEnvironmentOption result = null;
		if( NGCWCFWebResult<NGCWCFWebResultEnvironmentOption>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				// Applies the value that was sent, not one from the response, which carries only
				// ErrorCode.
				NGCGameDocument.Instance.Option.IsOnFriendNotify = isOnFriendNotify;
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(result.ErrorCode, this);
			}
		}
		else
		{
			// A response that cannot be parsed is reported as a JSON parsing failure instead of a
			// server code.
			NGCErrorCodeMgr.Instance.Process(((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULT_JSON_PARSING_FAILURE), this);
		}
	}

	protected override void OnFail( string err )
	{

	}	
}
