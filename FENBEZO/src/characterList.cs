/*
 * Reply shape of the character list, and a request that passes form building, success and failure
 * straight through to an IFunWebProcCharacterList. That handler is created from the character
 * index, the selected job code and the add flag, with this request handed to it.
 */
using System.Collections.Generic;

public class NGCWCFWebResultCharacterList
{
	public NGCWCFWebResultCharacterList()
	{
		
	}
	
	public NGCWCFWebAPICharacterVo[] Characters { get; set; }
    public int ErrorCode { get; set; }
}

public class NGCWCFWebCharacterList : SolriRel.FLWCFWeb
{
	IWebProcess webProc;

    public NGCWCFWebCharacterList(string charIdx, int selJobCode, bool isAdd)
    {
		webProc = new IFunWebProcCharacterList(this, charIdx, selJobCode, isAdd);
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
		return webProc.OnProcessFormData(form);
    }

    protected override void OnSuccess(string resultText)
    {
		webProc.OnSuccess(resultText);
    }

    protected override void OnFail(string err)
    {
		webProc.OnFail(err);
    }
}
