using System.Collections.Generic;

public class NGCWCFWebCharacterSelect : SolriRel.FLWCFWeb
{
    private string _charUID;

    public NGCWCFWebCharacterSelect(string charUID)
    {
		_charUID = charUID;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
    	form.Add("characterUID", _charUID);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
		// TCP 서버 접속에 사용할 CheckSignature를 파싱한다.
		if( !NGCWCFWebCheckSignature.SetData(this, resultText) ) return;
    	
    	// CheckSignature 응답에서 결과값, 국가, Index, Port 를 파싱하여 게임서버 접속을 한다.
    	if( !IFunWebProcEnterGameServer.SetData(this, resultText) ) return;
    	
		// CheckSignature 응답에서 마스터리 정보를 파싱하여 저장한다.
		if( !IFunWebProcEnchantSkillInfo.SetData(this, resultText) ) return;
	}
    	
    

    protected override void OnFail(string err)
    {
    }
}
