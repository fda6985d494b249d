/*
 * Loads the player's inventory and then enters the lobby. Each item string from the response is
 * turned into an NGCItem, and strings that yield null are skipped. The items then build the
 * inventory with the server's slot limit before an ENTER_LOBBY request is sent.
 */
using System.Collections.Generic;
using SolriRel;

// 8.4.11 (자신의 인벤토리 목록 획득)
public class NGCWCFWebResultInventory
{
    /// <summary>
    /// Parsed response: item strings plus the server's maximum inventory slot count.
    /// </summary>
    public NGCWCFWebResultInventory() { }

	public int							ErrorCode						{get; set;}
	public string[]		Items			{get; set;}
    public int MaxInventorySlotCount { get; set; }
}
public class NGCWCFWebTempItem
{
    public NGCWCFWebTempItem() { }

    public int ID { get; set; }
    public string Idx { get; set; }
}

public class NGCWCFWebInventory : FLWCFWeb
{
    public NGCWCFWebInventory()
	{
    }

    protected override bool OnProcessFormData( Dictionary<string, object> form )
    {
        return true;
    }

    protected override void OnSuccess( string resultText )
    {
		NGCWCFWebResultInventory result = null;
		if( NGCWCFWebResult<NGCWCFWebResultInventory>.GetData( resultText, ref result ) == true )
		{
			if( result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) )
			{
				List<NGCItem> items = new List<NGCItem>();

				NGCItem item = null;
				// A null Items array builds an empty inventory instead of failing; three strings
				// where one yields null give two items.
				if( result.Items != null )
				{
					for( int i = 0; i < result.Items.Length; ++i )
					{
						item = NGCItem.CreateItem( result.Items[i]);
						if( item != null ) items.Add( item );					
					}				
				}

				NGCCharacterMgr.Instance.ChaInven.CreateInventory(items.ToArray(), result.MaxInventorySlotCount);

				// Lobby entry starts only after a successful inventory load and is not sent on any
				// error.
				NGCWCFWebMgr.Instance.Process(new NGCWebEnterLobby(true), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ENTER_LOBBY);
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
