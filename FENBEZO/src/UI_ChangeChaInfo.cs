// 캐릭터 정보 바꾸기.
using UnityEngine;
using SolriRel;


/// <summary>
/// Popup for editing the player's name and greeting. A name change opens an extra confirm panel
/// showing old name, new name and cost, and only its OK button runs the checks and sends the
/// request.
/// </summary>
public class UI_ChangeChaInfo : UI_ActionControl_Popup
{

	public UIInput		inputName;
	public UIInput		inputComment;
	public UILabel		labelChangeCost;
	public GameObject	confirmPopup;
	public UILabel		beforeName;
	public UILabel		afterName;
	public UILabel		confirmCost;
	
	void Start ()
	{
		
	}
	/// <summary>
	/// Fills both inputs with the current values and shows the rename cost, so an unchanged submit
	/// counts as "no change".
	/// </summary>
	public void Show()
	{
		inputName.value		= NGCCharacterMgr.Instance.ChaInfo.Name;
		inputComment.value	= NGCCharacterMgr.Instance.ChaInfo.Comment;
		labelChangeCost.text = DefineNGCGamePlay.ShowWealth( NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterNameChangeCost.NeedCost, 6, true );
		gameObject.SetActive(true);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	public void ClosePopup()
	{
		if( confirmPopup != null )
		{
			confirmPopup.SetActive(false);	
		}
	}
	
	#region >>> 버튼함수.
	private void BN_ChangeName()
	{
		// The comparison ignores case, so "Hero" to "hero" counts as unchanged and only gets the
		// OK notice. If confirmPopup is null, a real change does nothing.
		if( NGCCharacterMgr.Instance.ChaInfo.Name.ToLower() != inputName.value.ToLower() )
		{
			if( confirmPopup != null )
			{
				beforeName.text = NGCCharacterMgr.Instance.ChaInfo.Name;
				afterName.text = inputName.value;
				confirmCost.text = DefineNGCGamePlay.ShowWealth( NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterNameChangeCost.NeedCost, 6, true );
				confirmPopup.SetActive(true);
			}
		}
		else
		{
			BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Character_NickName_Change_Same, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
	}
	private void BN_ChangeComment()
	{
		// Unlike the name, the greeting comparison is case-sensitive, so a change only in letter
		// case still goes on to the dialog.
		if( NGCCharacterMgr.Instance.ChaInfo.Comment != inputComment.value )
		{
			BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Character_Comment_Change_Popup),BSModalDlgMgr.TYPE.OKCANCEL, ChangeComment, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
		else
		{
			BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Character_Comment_Change_Same, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
	}
	
	private void BN_ConfirmOK()
	{
		ChangeName();
	}
	
	private void BN_ConfirmCancle()
	{
		if( confirmPopup != null )
		{
			confirmPopup.SetActive(false);	
		}
	}
	#endregion
	
	/// <summary>
	/// The checks run in order: length, cost, banned words, then banned Unicode ranges. The first
	/// failure stops the change, and the request is sent only when all pass. With Min 2 and Max 12,
	/// a 1-character name fails and a 12-character name passes.
	/// </summary>
	private void ChangeName()
	{
		if(NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Min > inputName.value.Length
			|| NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max < inputName.value.Length)
		{
			BSModalDlgMgr.root.ShowDlg( FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.NickName_Error), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			return;
		}
		
		if( false == DefineNGCGamePlay.CheckEnoughCostAndShowPopup( NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterNameChangeCost ) )
		{
			return;		
		}
		
		// A true result means the name was rejected, so the method stops here.
		if (DefineNGCGamePlay.ShowBanWord(1, inputName.value))
		{return;}
		
		// A non-empty string means the name holds a character from a banned range.
		if( string.IsNullOrEmpty( ZENREROLanMgr.Instance.IsInRangeBanUnicode(inputName.value) ) == false )
		{
			BSModalDlgMgr.root.ShowDlg( FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.NickName_Error_Other), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			return;			
		}
		
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebCharacterChangeName( inputName.value ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHARACTER_CHANGE_NAME );
	}
	
	/// <summary>
	/// The greeting has its own length limits and a ban-word category, 2 instead of 1. It has no
	/// cost check. The error message is filled with the min and max limits.
	/// </summary>
	private void ChangeComment()
	{
		if(NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Min > inputComment.value.Length
			|| NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Max < inputComment.value.Length)
		{
			BSModalDlgMgr.root.ShowDlg( FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.OVERFLOW_INPUT_COMMENT,
				NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Min.ToString(),
				NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Max.ToString()), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			return;
		}

		if (DefineNGCGamePlay.ShowBanWord(2, inputComment.value))
			return;

		NGCWCFWebMgr.Instance.Process( new NGCWCFWebCharacterChangeComment( inputComment.value ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHARACTER_CHANGE_COMMENT );
	}
	
	/// <summary>
	/// Closing the popup only hides it; the inputs keep their text until the next Show.
	/// </summary>
	protected override void Close()
	{
		Hide();
	}
}
