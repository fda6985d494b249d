/*
 * Defines plain result shapes for several web calls and a request that asks the server whether a
 * product may be bought. The request posts the product ID as a form field. A reply whose error
 * code equals NONE, with useIAB set, hands that product ID and the returned payload to IABMgr to
 * start the purchase. Server error codes and unreadable replies go to NGCErrorCodeMgr together
 * with this request.
 */
using System.Collections.Generic;

public class NGCWCFWebResultDefault
{
	public NGCWCFWebResultDefault()
	{
		
	}

	public int ErrorCode { get; set; }
}

public class NGCWCFWebResultMessage
{
	public NGCWCFWebResultMessage()
	{
		
	}

	public string Message { get; set; }
}

public class NGCWCFWebResultDefaultAndGold
{
	public NGCWCFWebResultDefaultAndGold()
	{		
	}
	
	public int ErrorCode { get; set; }
	public int Gold { get; set; }

}

public class NGCWCFWebResultDefaultAndJewel
{
	public NGCWCFWebResultDefaultAndJewel()
	{		
	}
	
	public int ErrorCode { get; set; }
	public int Jewel { get; set; }
	public NGCWebAPIGradeInfo[] GradeInfo { get; set; }
}

public class NGCWCFWebResultAbleBuying
{
    public NGCWCFWebResultAbleBuying()
    { 
    }

	public string Key { get; set; }

	public string PayLoad { get; set; }

    public int ErrorCode { get; set; }
}

public class NGCWCFWebAbleBuying : SolriRel.FLWCFWeb
{
	/// <summary>
	/// Set once by the constructor and used twice: for the form field and for the purchase call
	/// after an approving reply.
	/// </summary>
	private int _productID = 0;

	public NGCWCFWebAbleBuying( int productID )
    {
		_productID = productID;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
    	form.Add("ProductID", _productID);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultAbleBuying webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultAbleBuying>.GetData(resultText, ref webResult))
    	{
    		if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
    			// With useIAB off, an approving reply does nothing further.
    			if(ComNGCApp.root.useIAB)
    			{
    				IABMgr.Instance.PurchaseProduct( _productID, webResult.PayLoad );
    			}
    		}
    		else
    		{
    			NGCErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
    		}
    	}
    	else
    	{
    		// Reached when the reply text cannot be read into the result type, so the PARSE code
    		// is reported instead of a server code.
    		NGCErrorCodeMgr.Instance.Process((int)NGCErrorCodeMgr.DB_ERROR_CODE.PARSE, this);		
    	}
    }

    protected override void OnFail(string err)
    {
    }
}
