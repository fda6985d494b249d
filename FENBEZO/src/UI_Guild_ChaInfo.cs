/*
 * Shows one guild member's card and the actions the local character may take on that member. Show
 * caches the member and the guild data held by the main guild panel. It then draws at once, or
 * sends a friend-list request with SetUI as the completion callback, so the friend-button state is
 * always computed from loaded friend data. BN_Close clears both cached references.
 */
using UnityEngine;

public class UI_Guild_ChaInfo : MonoBehaviour 
{
	public GameObject m_objBN_KickOut;
	public GameObject m_objBN_Friend;
	public GameObject m_objBN_Whisper;
	public GameObject m_objMaster;
	public UILabel m_laLevel;
	public UILabel m_laName;
	public UILabel m_laComment;
	public UILabel m_laPoint;
	public UISprite m_spIcon;

	NGCWCFWebDataGuild_Member	m_Info;
	NGCWCFWebResultGuild_Info	m_InfoGuild;

	public void Show(NGCWCFWebDataGuild_Member info )
	{
		m_Info = info;
		m_InfoGuild = LobbyMgr.root.UI_Guild.UI_Main.WebData;
		// Friend data is only needed for other members, so viewing oneself or already having the
		// friend list set up skips the request.
		if( m_Info.Name == NGCCharacterMgr.Instance.ChaInfo.Name || NGCCharacterMgr.Instance.ChaFriend.IsSetting( DefineNGCGamePlay.FRIEND_TYPE.FRIEND ) )
		{
			SetUI();
		}
		else
		{
			NGCWCFWebMgr.Instance.Process( new NGCWCFWebFriendList( new DefineNGCGamePlay.FUNC_DEFAULT( SetUI ) ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_LIST );
		}
	}

	public void SetUI()
	{
		m_spIcon.spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME( m_Info.Job );
		m_laLevel.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.GuildMember_Lv, m_Info.Level.ToString() );
		m_laName.text = m_Info.Name;
		m_laComment.text = m_Info.GuildComment;
		m_laPoint.text = m_Info.Point.ToString();

		m_objMaster.SetActive( m_InfoGuild.GuildInfo.MasterName == m_Info.Name );
		// The master marker sits 30 units right of the name label's width, so a 120-wide name puts
		// it at x 150, y 4.
		m_objMaster.transform.localPosition = new Vector3( m_laName.width + 30, 4 );

		// Kicking is offered only to the master, and never on the master's own entry.
		if( m_InfoGuild.GuildInfo.MasterName == NGCCharacterMgr.Instance.ChaInfo.Name && m_InfoGuild.GuildInfo.MasterName != m_Info.Name )
		{
			m_objBN_KickOut.SetActive( true );
		}
		else
		{
			m_objBN_KickOut.SetActive( false );
		}
	
		if( m_Info.Name == NGCCharacterMgr.Instance.ChaInfo.Name )
		{
		   m_objBN_Friend.SetActive( false );
		}
		else
		{
			NGCFriend friend = NGCCharacterMgr.Instance.ChaFriend.GetFriend( DefineNGCGamePlay.FRIEND_TYPE.FRIEND );
			// The add-friend button shows only when this member is not already in the friend list.
			m_objBN_Friend.SetActive( !friend.IsHave( m_Info.CharacterUID ) );
		}
		m_objBN_Whisper.SetActive( m_Info.Name != NGCCharacterMgr.Instance.ChaInfo.Name );
		gameObject.SetActive( true );
	}
	public void BN_KickOut()
	{
		string msg = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Guild_Ban_Request, m_Info.Name );
		// KickOut is passed as the OK callback, so the ban request is sent only if the player
		// confirms.
		BSModalDlgMgr.root.ShowDlg( msg, BSModalDlgMgr.TYPE.OKCANCEL, KickOut, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
	}
	public void KickOut()
	{
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_Ban( m_Info.CharacterUID, m_Info.Name ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_BAN );
	}

	public void BN_Friend()
	{
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebFriendInvite( m_Info.CharacterUID ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_REQUEST );
	}

	public void BN_Whisper()
	{
	}

	public void BN_Detail()
	{
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebFriendInfo( m_Info.CharacterUID ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL );
	}

	public void BN_Close()
	{
		m_Info = null;
		m_InfoGuild = null;
		gameObject.SetActive( false );
	}
}
