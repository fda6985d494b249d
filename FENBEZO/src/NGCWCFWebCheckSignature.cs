using System.Collections.Generic;
using SolriRel;

/// <summary>
/// 로그인 응답의 RandCode(Salt)로 만든 서명을 보내 인증받는다. (ClientSignature)
/// 응답(NGCWCFWebResultCheckSignature)에는 계정, 재화, 캐릭터 슬롯 정보가 들어 있으며
/// 캐릭터 선택/생성 응답도 같은 형식으로 SetData를 통해 파싱한다.
/// </summary>
public class NGCWCFWebCheckSignature : FLWCFWeb
{
	private string _randCode;

	public NGCWCFWebCheckSignature(string randCode)
	{
		_randCode = randCode;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("Signature", ComNGCApp.root.GetEncrpytSignature(_randCode));
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		if (SetData(this, resultText) == false)
			return;

		// 게임 서버 로그인 성공: 플랫폼 로그인 진행과 계정 연동 모드를 끝낸다.
		if (ComNGCApp.root.useWELVIVIK)
			NPAccountMgr.Instance.SuccessLogin();

		// 인증이 끝나면 캐릭터 선택 화면으로
		if (NGCCharacterMgr.Instance.MyCharacterList == null)
		{
			NGCCharacterMgr.Instance.MyCharacterList = new NGCWCFWebAPICharacterVo[0];
		}

		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_CHARACTER, ComNGCSceneCharacter.LoadResultScene, true, true);
	}

	protected override void OnFail(string err)
	{
	}

	/// <summary>
	/// CheckSignature 형식의 응답을 파싱하여 계정/캐릭터 정보를 저장한다.
	/// </summary>
	public static bool SetData(FLWCFWeb _web, string resultText)
	{
		bool bRes = false;

		NGCWCFWebResultCheckSignature wcfResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultCheckSignature>.GetData(resultText, ref wcfResult))
		{
			if (wcfResult.ErrorCode == 0)
			{
				NGCGameDocument.Instance.UID = wcfResult.UID;
				NGCGameDocument.Instance.ImmediatelyLoginChat = wcfResult.ImmediatelyLoginChat;
				NGCGameDocument.Instance.IsAttendance = wcfResult.IsAttendance;
				NGCGameDocument.Instance.PopupPackageGrade = wcfResult.PopupPackageGrade;
				NGCGameDocument.Instance.RecommandQuest = wcfResult.RecommandQuest;
				NGCGameDocument.Instance.Option.IsOnFriendNotify = wcfResult.isEnvironmentOption;

				// 챔피언 이름 : PvP, 탑, 디펜스 순서
				string[] championNames = wcfResult.ChampionNames;
				NGCGameDocument.Instance.ChampionName_PvP = (championNames != null && championNames.Length > 0) ? championNames[0] : null;
				NGCGameDocument.Instance.ChampionName_Tower = (championNames != null && championNames.Length > 1) ? championNames[1] : null;
				NGCGameDocument.Instance.ChampionName_Defense = (championNames != null && championNames.Length > 2) ? championNames[2] : null;

				// 서버 시각 갱신
				ComNGCApp.root.BaseTime.Tick = wcfResult.ServerTime;

				NGCCharacterMgr.Instance.SetValueOnLogin(wcfResult);
				NGCCharacterMgr.Instance.SetGradeInfo(wcfResult.GradeInfo);

				if (wcfResult.MapAutoRestart != null && wcfResult.MapAutoRestart.Length > 0 && wcfResult.MapAutoRestart[0] != null)
				{
					NGCCharacterMgr.Instance.StoryMapRepeatEndTimeTick = wcfResult.MapAutoRestart[0].ExpireTime;
				}

				// 캐릭터 슬롯 정보, 최근에 선택된 캐릭터를 선택해 둔다.
				if (wcfResult.Characters != null)
				{
					NGCCharacterMgr.Instance.MyCharacterList = wcfResult.Characters;
					for (int i = 0; i < wcfResult.Characters.Length; ++i)
					{
						if (wcfResult.Characters[i] != null && wcfResult.Characters[i].CharacterUID == wcfResult.LastSelectedCharacterUID)
						{
							NGCCharacterMgr.Instance.SelectCharacterFromIdx(i);
							break;
						}
					}
				}

				bRes = true;
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(wcfResult.ErrorCode, _web);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, _web);
		}

		return bRes;
	}
}
