/*
 * Saves the card battle decks to the server. The form carries the current match deck number and a
 * flat array built from NGCCardBTMgr.ArrayDeck, with one entry per filled slot. Each entry is
 * tagged with its 1-based deck number and its 0-based slot index. A NONE reply calls
 * NGCCardBTMgr.SaveDeck and then runs the optional end callback. Server error codes and unreadable
 * replies go to NGCErrorCodeMgr.
 */
using System.Collections.Generic;

public class NGCWCFWebResultSetDeck
{
	#region Public Properties

	public int ErrorCode { get; set; }

	#endregion
}

public class NGCWCFWebCardBTSetDeck : SolriRel.FLWCFWeb
{
	/// <summary>
	/// Optional callback, run only after a successful reply; when it is null, nothing is called.
	/// </summary>
	DefineNGCGamePlay.FUNC_DEFAULT m_funcEnd = null;
	public NGCWCFWebCardBTSetDeck( DefineNGCGamePlay.FUNC_DEFAULT funcEnd = null )
	{
		m_funcEnd = funcEnd;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("MatchDeckNum", NGCCardBTMgr.Instance.MatchDeckNum);

		List<NGCWCFWebDataCardBTDeckInfo> listDeckInfo = new List<NGCWCFWebDataCardBTDeckInfo>();
		NGCCardBTMgr.Deck[] arDeck = NGCCardBTMgr.Instance.ArrayDeck;
		for ( int i=0; i<arDeck.Length; ++i )
		{
			// Missing decks and empty slots are skipped, so the array can be shorter than decks
			// times slots, and it is empty when nothing is filled.
			if ( arDeck[i] == null || arDeck[i].jinnDeck == null )
				continue;

			for ( int j=0; j<arDeck[i].jinnDeck.Length; ++j )
			{
				if (arDeck[i].jinnDeck[j] == null)
					continue;

				NGCWCFWebDataCardBTDeckInfo deckInfo = new NGCWCFWebDataCardBTDeckInfo();
				deckInfo.ItemUID = arDeck[i].jinnDeck[j].ItemUID;
				deckInfo.SlotNum = j;
				// Example: the third slot of the first deck gives SlotNum 2 and Num 1.
				deckInfo.Num = i+1;
				listDeckInfo.Add( deckInfo );
			}
		}
		NGCWCFWebDataCardBTDeckInfo[] arDeckInfo = listDeckInfo.ToArray();
		form.Add("Decks", arDeckInfo);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultSetDeck webResult = null;

		if(NGCWCFWebResult<NGCWCFWebResultSetDeck>.GetData(resultText, ref webResult))
		{
			if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
			{
				NGCCardBTMgr.Instance.SaveDeck();

				if (m_funcEnd != null)
					m_funcEnd();
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)NGCErrorCodeMgr.DB_ERROR_CODE.PARSE, this);		
		}
	}

	protected override void OnFail(string err)
	{
	}
}
