/*
 * Drives the guild lobby popup. Show picks one of two panels: the guild main panel when the local
 * character has a guild UID, or the empty panel plus an invite-list request when it has none. It
 * then fills the guild-creation cost and level labels. The creation popup runs a typed name
 * through a chain of checks before sending the make request. Show pushes a tutorial location and
 * Close pops it, so the two calls must stay paired.
 */
using UnityEngine;

public class UI_Guild : UI_ActionControl_Popup
{
	public UI_Guild_Ranking	UI_Ranking;
	public UI_Guild_Info	UI_Info;
	public GameObject		m_objEmpty;
	public GameObject		m_objMakePopup;
	public UI_Guild_Main	UI_Main;
	public UIInput			m_inputGuildName;
	public UILabel			m_laMakeCost;
	public UILabel			m_laGuildMakeLevel;
	public UIButton 		m_bnShow_MakePopup;

	public void Show()
	{
		m_objMakePopup.SetActive( false );

		if( !string.IsNullOrEmpty( NGCCharacterMgr.Instance.ChaInfo.GuildUID ) )
		{
			m_objEmpty.SetActive( false );
			UI_Main.Show();
		}
		else
		{
			// With no guild, the invite list is requested, and the main panel stays hidden behind
			// the empty panel.
			NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_InviteList(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_INVITE_LIST );
			UI_Main.gameObject.SetActive( false );
			m_objEmpty.SetActive( true );
		}

		if( m_laMakeCost != null )
		{
			DefineNGCGamePlay.ShowWealth( m_laMakeCost, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_Make_Cost.NeedCost );
		}
		if( m_laGuildMakeLevel != null )
		{
			m_laGuildMakeLevel.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Guild_Make_Request_CharacterLevel, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_Make_Level.ToString() );
		}
		if( m_bnShow_MakePopup != null )
		{
			// Creation opens only at or above the required level, so a level-15 character facing a
			// requirement of 20 gets a disabled button.
			m_bnShow_MakePopup.isEnabled = (NGCCharacterMgr.Instance.ChaInfo.Level >= NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_Make_Level);
		}

		gameObject.SetActive( true );
		TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Guild, false );
	}

	public void Show_Guild_First( NGCWCFWebResultGuild_Info info )
	{
		m_objEmpty.SetActive( false );
		LobbyMgr.root.UI_Guild.UI_Main.SetData( info );
	}


	public void BN_Join()
	{
		UI_Ranking.Show();
	}

	public void BN_Show_MakePopup()
	{
		m_objMakePopup.SetActive( true );
	}

	public void BN_Make_Guild()
	{
		// The trimmed name is written back into the field, so the length checks, the request and
		// what the player sees all use the same value.
		m_inputGuildName.value = m_inputGuildName.value.Trim();

		// 이상한 이름 길이면
		if( m_inputGuildName.value.Length < NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Min || 
			m_inputGuildName.value.Length > NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Max )
		{
			BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.GuildName_Error, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			return;
		}

		// 비용이 없으면
		if( !DefineNGCGamePlay.CheckEnoughCostAndShowPopup( NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_Make_Cost ) )
		{
			return;
		}

		// 욕 필터링
		if( DefineNGCGamePlay.ShowBanWord( 1, m_inputGuildName.value ) )
		{
			return;
		}

		// 유니코드 판정
		if( !string.IsNullOrEmpty( ZENREROLanMgr.Instance.IsInRangeBanUnicode( m_inputGuildName.value ) ) )
		{
			BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.NickName_Error_Other ), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			return;
		}
		
		// Reached only when the length, cost, ban-word and character-range checks have all passed.
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_Make( m_inputGuildName.value ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_MAKE );
	}

	override protected void Close()
	{
		m_objEmpty.SetActive( false );
		gameObject.SetActive( false );
		TutorialMgr.Instance.PopLocation();
	}

	public void BN_Close_MakePopup()
	{
		// SendMessage calls a BN_Close method on the popup object's components instead of just
		// deactivating the object.
		m_objMakePopup.SendMessage( "BN_Close" );
	}
}
