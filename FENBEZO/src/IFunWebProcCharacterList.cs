using System.Collections.Generic;
using SolriRel;

public class IFunWebProcCharacterList : IWebProcess
{
    #region Variables

    FLWCFWeb web;
    string _charIdx;
    int _selJobCode;
    bool _isAdd;

    #endregion

        #region Constructor

    // 생성자, 파라미터로 전달 할 데이터를 선언한다.
    public IFunWebProcCharacterList ( FLWCFWeb web_, string charIdx, int selJobCode, bool isAdd )
    {
        web = web_;
        _charIdx = charIdx;
        _selJobCode = selJobCode;
        _isAdd = isAdd;
    }

    #endregion

    #region Public Methods

    // 메세지 전송 전 호출되는 콜백함수
    public bool OnProcessFormData ( Dictionary<string, object> form )
    {
        form.Add("CharacterUID", _charIdx);

        return true;
    }

    // 메세지 전송 성공시 호출되는 콜백함수
    public void OnSuccess(string resultText)
    {
        NGCWCFWebResultCharacterList result = null;

        // 전송한 메시지로부터 반환된 JSON 결과 데이터를 FL클래스 형식으로 변환하여 반환
        if (NGCWCFWebResult<NGCWCFWebResultCharacterList>.GetData(resultText, ref result))
        {
            // 게임서버로부터 정상적으로 JSON 결과가 반환되었는지 검사한다.
            if (result.ErrorCode == 0)
            {
                BSModalDlgMgr.root.CloseDlg();
                if (result.Characters == null)
		        {
			        result.Characters	= new NGCWCFWebAPICharacterVo[0];
		        }
                // 캐릭터 구성 리스트 셋팅
                NGCCharacterMgr.Instance.MyCharacterList = result.Characters;

                if( NGCCharacterMgr.Instance.SelectCharacterFormJob(_selJobCode) )
                {
                    // 맞는 직업있으면 Unload Set 으로 
                    NGCGameDocument.Instance.ChaCustomization.LockAtSelCharacter();
                    NGCGameDocument.Instance.ChaCustomization.UnloadExceptLockRes();
                }
                else
                {
                    // 맞는 직업없으면 캐릭터 설정 & 스킬 모두 언로드
                    NGCGameDocument.Instance.ChaCustomization.UnLoad();
                }

                NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_CHARACTER, ComNGCSceneCharacter.LoadResultScene, true, true );
            }
            else
            {
                // 오류코드에 따른 예외처리
                NGCErrorCodeMgr.Instance.Process(result.ErrorCode, this.web);
            }
        }
        else    // 전송한 메시지로부터 반환된 JSON 결과 데이터가 없다면?
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this.web);
        }
    }

    // 메세지 전송 실패시 호출되는 콜백함수
    public void OnFail(string err)
    {
    }

    #endregion
}
