using System.Collections.Generic;

public class NGCWCFWebResultSetDeck
{
	#region Public Properties

	public int ErrorCode { get; set; }

	#endregion
}

public class NGCWCFWebCardBTSetDeck : SolriRel.FLWCFWeb
{
	DefineZENREROGamePlay.FUNC_DEFAULT m_funcEnd = null;
	public NGCWCFWebCardBTSetDeck( DefineZENREROGamePlay.FUNC_DEFAULT funcEnd = null )
	{
		m_funcEnd = funcEnd;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("MatchDeckNum", ZENREROCardBTMgr.Instance.MatchDeckNum);

		List<NGCWCFWebDataCardBTDeckInfo> listDeckInfo = new List<NGCWCFWebDataCardBTDeckInfo>();
		ZENREROCardBTMgr.Deck[] arDeck = ZENREROCardBTMgr.Instance.ArrayDeck;
		for ( int i=0; i<arDeck.Length; ++i )
		{
			if ( arDeck[i] == null || arDeck[i].jinnDeck == null )
				continue;

			for ( int j=0; j<arDeck[i].jinnDeck.Length; ++j )
			{
				if (arDeck[i].jinnDeck[j] == null)
					continue;

				NGCWCFWebDataCardBTDeckInfo deckInfo = new NGCWCFWebDataCardBTDeckInfo();
				deckInfo.ItemUID = arDeck[i].jinnDeck[j].ItemUID;
				deckInfo.SlotNum = j;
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

		if(NGCWCFWebResult<NGCWCFWebResultSetDeck>.GetData(resultText, out webResult))
		{
			if(webResult.ErrorCode == (int)ZENREROErrorCodeMgr.DB_ERROR_CODE.NONE)
			{
				ZENREROCardBTMgr.Instance.SaveDeck();

				if (m_funcEnd != null)
					m_funcEnd();
			}
			else
			{
				ZENREROErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
			}
		}
		else
		{
			ZENREROErrorCodeMgr.Instance.Process((int)ZENREROErrorCodeMgr.DB_ERROR_CODE.PARSE, this);		
		}
	}

	protected override void OnFail(string err)
	{
	}
}
