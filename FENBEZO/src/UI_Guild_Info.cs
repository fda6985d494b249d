/*
 * Displays a guild's public details, its notice and a guild buff with a live countdown. Show
 * caches the summary and the optional detail data, fills each assigned label, and converts the
 * detail's Unix buff end time into m_dateBuffEnd. Update reads m_dateBuffEnd every frame to
 * refresh the remaining-time text. BuyBuff updates that same end time and the percentage in place.
 * Close clears the cached data and pops the tutorial location that Show pushed.
 */
using UnityEngine;

public class UI_Guild_Info : UI_ActionControl_Popup
{
	private NGCWCFWebDataGuild_Info 	m_Info;
    private NGCWCFWebDataGuild_Detail 	m_Detail;

    public UILabel m_laName;
    public UILabel m_laMasterName;
    public UILabel m_laMemberCount;
    public UILabel m_laRanking;
    public UILabel m_laPoint;
    public UILabel m_laLevel;
    public UILabel m_laComment;
    public UILabel m_laGuildNoty;
    public UILabel m_laBuffTime;
    public UILabel m_laBuffPercent;
    public GameObject m_objBuff;
    
    private System.DateTime m_dateBuffEnd;

	public GameObject	m_objBN_Join;
	public GameObject	m_objBN_Close;
	public UI_Guild_Symbol m_texImage;

	/// <summary>
	/// Reads the cached summary, so it is valid only after Show has stored one.
	/// </summary>
	public int GuildLevel
	{
		get {return m_Info.Level ;}
	}
	
	void Update ()
    {
        // The countdown refreshes only while detail data exists and the buff object is active in
        // the hierarchy.
        if ( m_Detail != null && m_laBuffTime != null && m_objBuff.activeInHierarchy)
        {
            System.TimeSpan leftTime;
            
            if( m_Detail.BuffTime == 0 )
            {
                // A zero buff time subtracts the current time from itself, which gives a zero span
                // for display.
                leftTime = ComNGCApp.root.BaseTime.DateTime - ComNGCApp.root.BaseTime.DateTime ;
            }
            else
            {
                leftTime = m_dateBuffEnd - ComNGCApp.root.BaseTime.DateTime ;
            }

			m_laBuffTime.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.LeftTime_CountDown_ResistanceBuff, DefineNGCGamePlay.TO_TEXT_TIME( leftTime ) );
        }
    }
    
    // 버프구매는 즉시 적용을 해줘야 함
    public void BuyBuff( int buffId_, long buffEndTime_ )
    {
        if( m_Detail == null )
        {
            // Creating a detail object here lets a purchase display even before any detail data
            // has arrived.
            m_Detail = new NGCWCFWebDataGuild_Detail();
        }
        
        m_Detail.BuffTime = buffEndTime_; 
        
        DBGuildLevel dbGuildLevel = NGCDataMgr.Instance.DBNGuildLevelDic.Get( GuildLevel );
        // Integer division turns the table value into a whole percent, so 550 becomes 5.
        int percentValue = dbGuildLevel.GuildBuffValue / 100;
        m_laBuffPercent.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.GuildBuff_Stat, percentValue.ToString() ); 
        
        // The new end time drives Update's countdown from the next frame.
        m_dateBuffEnd = ComBSTimeConverter.DateTimeFromUnixTimeStamp( m_Detail.BuffTime );
    }

	public void TestShow()
	{
		gameObject.SetActive( true );
	}

	public void Show( NGCWCFWebDataGuild_Info info, NGCWCFWebDataGuild_Detail detail = null )
	{
		m_Info = info;
		if( m_Info.Delete )
		{
			// A deleted guild gets a dialog that closes this panel on OK, but the fields below are
			// still filled.
			BSModalDlgMgr.root.ShowDlg( 3111372, BSModalDlgMgr.TYPE.OK, BN_Close, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
		m_Detail = detail;

		if( m_laName != null ) { m_laName.text = m_Info.Name; }
		if( m_laMasterName != null ) { m_laMasterName.text = m_Info.MasterName; }
		if( m_laMemberCount != null ) { m_laMemberCount.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Guild_Composed_NowCount, m_Info.Member ); }
		if( m_laRanking != null ) { m_laRanking.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Guild_Ranker_RankCount, m_Info.Ranking ); }
		if( m_laPoint != null ) { m_laPoint.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Guild_Ranker_RankPoint, m_Info.Point ); }
		if( m_laLevel != null ) { m_laLevel.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Guild_Lv, GuildLevel.ToString() ); }
		if( m_laComment != null ) { m_laComment.text = m_Info.Comment; }
		// Join appears only for a character with no guild and close only for one in a guild, so
		// when both objects are assigned exactly one shows.
		if ( m_objBN_Join != null ) { m_objBN_Join.SetActive( string.IsNullOrEmpty ( NGCCharacterMgr.Instance.ChaInfo.GuildUID ) ); }
		if ( m_objBN_Close != null ) { m_objBN_Close.SetActive( !string.IsNullOrEmpty ( NGCCharacterMgr.Instance.ChaInfo.GuildUID ) ); }
		if ( m_laGuildNoty != null ) 
		{
            if( m_Detail != null )
            {
			    m_laGuildNoty.text = m_Detail.GuildNoty;
            }
            else
            {
                m_laGuildNoty.text = string.Empty;
            }
		}

		// The symbol is loaded by its image version number.
		m_texImage.Show( info.GuildImageVersion );
        
        if( m_Detail != null )
        {
            DBGuildLevel dbGuildLevel = NGCDataMgr.Instance.DBNGuildLevelDic.Get( GuildLevel );
            int percentValue = dbGuildLevel.GuildBuffValue / 100;
            m_laBuffPercent.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.GuildBuff_Stat, percentValue.ToString() ); 
            
            m_dateBuffEnd = ComBSTimeConverter.DateTimeFromUnixTimeStamp( m_Detail.BuffTime );
        }

		gameObject.SetActive( true );
		TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Guild_Info, false );
	}

	public void Update_Symbol( int nVersion )
	{
		// The new version is stored in the cached summary so that it is kept along with that
		// summary.
		m_Info.GuildImageVersion = nVersion;
		m_texImage.Show( m_Info.GuildImageVersion);
	}

	public void BN_Join()
	{
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebGuild_Join( m_Info ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_JOIN );
	}

	override protected void Close ()
	{
		m_Info = null;
		m_Detail = null;
		gameObject.SetActive( false );
		TutorialMgr.Instance.PopLocation();
	}
}
