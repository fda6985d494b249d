/*
 * Runs the in-guild screen, which has an info tab and a join-request tab. Show only requests guild
 * data; SetData receives the result and caches it in m_webData. Later name, notice and
 * member-count changes edit that cache and then re-show the info panel. The request tab keeps a
 * pool of list rows named by index, and the reject and accept buttons recover that index from the
 * clicked object's grandparent name, the user-info button from its parent name. The request tab is
 * shown only to the guild master.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Guild_Main : MonoBehaviour 
{
    private NGCWCFWebResultGuild_Info   m_webData;
	private NGCWCFWebDataGuild_JoinList[]	m_listJoin;
	public GameObject 		prefabRequestItem;
	public GameObject 		m_bgRequest;
	public UI_Guild_Members	UI_Members;
	public UI_Guild_Info 	UI_Info;
	public UIImageButton 	m_bnInfo;
	public UILabel			m_laInfo;
	public UIImageButton 	m_bnRequestList;
	public UILabel			m_laRequestList;
	public GameObject		m_objNewReqeust;
	public UIScrollView		m_viewRequest;
	public UI_Guild_Menu	UI_Menu;

	private List<GameObject> 	m_listItem = new List<GameObject>();
	private List<UILabel>		m_listLevel= new List<UILabel>();
	private List<UILabel>		m_listName = new List<UILabel>();
	private int					m_nSelectJoinIndex;

    public NGCWCFWebResultGuild_Info WebData
    {
        get { return m_webData; }
    }
    
    private void addJoinItem()
	{
		// Grows the row pool by one. The first row reuses the template object itself, and later
		// rows are clones under the same parent, stacked 80 units apart. Row 2 therefore sits at y
		// -160 and is named "2" for later index lookup.
		GameObject objItem = (m_listItem.Count < 1) ? prefabRequestItem : (GameObject)Instantiate( prefabRequestItem );
		objItem.transform.parent = prefabRequestItem.transform.parent;
		objItem.transform.localScale = Vector3.one;
		objItem.transform.localPosition = new Vector3( 0, 0 - m_listItem.Count * 80 );
		objItem.name = m_listItem.Count.ToString();

		m_listLevel.Add( objItem.transform.FindChild( "Label_01" ).gameObject.GetComponent<UILabel>() );
		m_listName.Add( objItem.transform.FindChild( "Label_02" ).gameObject.GetComponent<UILabel>() );

		m_listItem.Add( objItem );
	}


	// 입장하기 전에 데이터를 업데이트 하고, 이후에는 이 업데이트를 받아서 처리 합니다
	public void Show()
	{
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_Info( NGCCharacterMgr.Instance.ChaInfo.GuildUID ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_INFO );
	}

    // 데이터가 도착하면 분배 처리 합니다.
	public void SetData( NGCWCFWebResultGuild_Info webData )
	{
        m_webData = webData;
		// The request-list tab is shown only when the local character is the guild master.
		m_bnRequestList.gameObject.SetActive( m_webData.GuildInfo.MasterName == NGCCharacterMgr.Instance.ChaInfo.Name );

		// 인포를 보여주는 것으로 초기 상태를 잡습니다
		BN_ShowInfo();

		if( m_objNewReqeust != null )
		{
			// The new-request marker copies the state of the lobby's new-guild marker.
			m_objNewReqeust.SetActive( LobbyMgr.root.UI_Main.m_objNewGuild.activeInHierarchy );
		}

		// 기본 멤버 정보를 담당 합니다
		UI_Members.Show();
		gameObject.SetActive( true );
	}

	// 길드 이름을 바꾸기 위해서
	public void ChangeName( string strName )
	{
		m_webData.GuildInfo.Name = strName;
		UI_Info.Show( m_webData.GuildInfo, m_webData.DetailGuildInfo );
	}

	// 길드 공지를 바꾸기 위해서
	public void ChangeNoty( string strNoty )
	{
        m_webData.DetailGuildInfo.GuildNoty = strNoty;
		UI_Info.Show( m_webData.GuildInfo, m_webData.DetailGuildInfo );
	}

	// 길드 멤버수를 바꾸기 위해서
	public void ChangeMemberCount( int nCount )
	{
		m_webData.GuildInfo.Member = nCount;
		UI_Info.Show( m_webData.GuildInfo, m_webData.DetailGuildInfo );
	}

	public void ShowRequestList( NGCWCFWebDataGuild_JoinList[] list )
	{
		m_listJoin = list;
		// Switching to the list closes the info panel. The template is hidden because it is also
		// row 0 once the pool is non-empty, and the loop below turns it back on when needed.
		UI_Info.BN_Close();
		prefabRequestItem.SetActive( false );
		for( int i=0 ; i<m_listItem.Count ; i++ )
		{
			m_listItem[i].SetActive( false );
		}

		// The pool only grows and never shrinks; surplus rows stay hidden. Five requests with
		// three rows add two.
		while( list != null && list.Length > m_listItem.Count )
		{
			addJoinItem();
		}
		
		if( m_listJoin != null && m_listJoin.Length > 0 )
		{
			for( int i=0 ; i<m_listJoin.Length ; i++ )
			{
				m_listItem[i].SetActive( true );
				m_listLevel[i].text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Character_Level_Now, m_listJoin[i].Level );
				m_listName[i].text = m_listJoin[i].Name;
			}
		}
		if( m_objNewReqeust != null )
		{
			m_objNewReqeust.SetActive( false );
		}

		m_viewRequest.gameObject.SetActive( true );
		m_viewRequest.ResetPosition();
	}

	public void BN_ShowInfo()
	{
		m_bnInfo.isEnabled = false;
		m_bnRequestList.isEnabled = true;
		if( m_bgRequest != null ) { m_bgRequest.SetActive( false ); }
		m_laInfo.color = new Color( 1.0f, 0.7176471f, 0.0f );
		m_laRequestList.color = new Color( 0.7764706f, 0.6117647f, 0.42745098f );

		UI_Info.Show( m_webData.GuildInfo, m_webData.DetailGuildInfo );
		m_viewRequest.gameObject.SetActive( false );
	}

	public void BN_ShowRequestList()
	{
		m_bnInfo.isEnabled = true;
		m_bnRequestList.isEnabled = false;
		if( m_bgRequest != null ) { m_bgRequest.SetActive( true ); }
		m_laInfo.color = new Color( 0.7764706f, 0.6117647f, 0.42745098f );
		m_laRequestList.color = new Color( 1.0f, 0.7176471f, 0.0f );
		
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_JoinList(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_JOINLIST );
	}

	public void BN_RequestJoin_Reject( GameObject obj )
	{
        if( m_webData.DetailGuildInfo == null || m_listJoin == null )
        {
            return;
        }
        
        // Rows are named by index and the clicked button sits two levels below its row, so the
        // grandparent's name gives the request index.
        int nIndex = System.Convert.ToInt32( obj.transform.parent.parent.name );
        if( m_listJoin.Length <= nIndex )
		{
			return;
		}
		
		// Rejection is sent immediately, without a confirmation dialog.
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_AcceptJoin( m_listJoin[nIndex], false ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_JOIN_ACCEPT );
	}

	public void BN_RequestJoin_Accpet( GameObject obj )
	{
		// 가정을 체크 하는 부분
		if( m_webData.GuildInfo.Member >= DefineNGCGamePlay.GUILD_MEMBER_MAX( m_webData.GuildInfo.Level ) )
		{
			// 3111303(212910012) 최대 가입자 수에 도달했습니다.
			BSModalDlgMgr.root.ShowDlg( 3111303, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			return;
		}
        
		if( m_webData.DetailGuildInfo == null || m_listJoin == null )
		{
			return;
		}

		// The index is kept in a field because the dialog callback takes no arguments;
		// Send_RequestJoin_Accpet reads it back.
		m_nSelectJoinIndex = System.Convert.ToInt32( obj.transform.parent.parent.name );
        if( m_listJoin.Length <= m_nSelectJoinIndex )
		{
			return;
		}

		// 경고 판정
        // {0} 님을 가입시키겠습니까?
		string msg = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Guild_Accept_JoinMember, m_listJoin[m_nSelectJoinIndex].Name );
        BSModalDlgMgr.root.ShowDlg( msg, BSModalDlgMgr.TYPE.OKCANCEL, Send_RequestJoin_Accpet, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
	}

	public void Send_RequestJoin_Accpet()
	{
        NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_AcceptJoin( m_listJoin[m_nSelectJoinIndex], true ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_JOIN_ACCEPT );
	}

	public void BN_UserInfo( GameObject obj )
	{
        if( m_webData.DetailGuildInfo == null || m_listJoin == null )
        {
            return;
        }

        // Here the index comes from the direct parent's name, one level up rather than two.
        int nIndex = System.Convert.ToInt32( obj.transform.parent.name );
        if( m_listJoin.Length <= nIndex )
		{
			return;
		}
        
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebFriendInfo( m_listJoin[nIndex].CharacterUID ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL );
	}

	public void BN_ShowBuyBuff()
	{
		UI_Menu.Show( false );
		UI_Menu.BN_ShowBuyBuff();
	}

	public void SetRequestJoin( NGCWCFWebDataGuild_JoinList joinInfo, bool bIsAccept )
	{
		List<NGCWCFWebDataGuild_JoinList>	newList = new List<NGCWCFWebDataGuild_JoinList>();
		// Removes the handled request by character UID and redraws the list with the requests that
		// remain.
		int	nCount = m_listJoin.Length;
		for( int i=0 ; i<nCount ; i++ )
		{
			if( m_listJoin[i].CharacterUID != joinInfo.CharacterUID )
			{
				newList.Add( m_listJoin[i] );
			}
		}
		ShowRequestList( newList.ToArray() );

		if( bIsAccept )
		{
			UI_Members.Show();
			// An accepted request adds one to the cached member count, and both the member list
			// and the info panel are refreshed.
			ChangeMemberCount( WebData.GuildInfo.Member+1 );
		}
	}

	public void BN_ShowMenu()
	{
		UI_Menu.Show( true );
	}

	
	void OnDisable()
	{
		// Disabling hides the request view and closes the member panel, so neither stays open when
		// the screen is shown again.
		if( m_viewRequest != null )
		{
			m_viewRequest.gameObject.SetActive( false );
		}
		if( UI_Members != null )
		{
			UI_Members.BN_Close();
		}
	}

	public void BN_Close()
	{
		// Closing is forwarded to the parent guild popup.
		LobbyMgr.root.UI_Guild.BN_Close();
	}
}
