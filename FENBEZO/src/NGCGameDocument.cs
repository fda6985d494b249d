/*
 * Holds session-wide state in a lazily created singleton: account identifiers and login tokens,
 * the current play mode and last chosen battle mode, GVG seeds, attendance, quest and champion
 * data, and guild notification state. Each of the three guild setter methods raises its flag,
 * updates character data through NGCCharacterMgr where needed, and shows the guild notice popup.
 * No method here resets those flags, so callers clear them through the boolean property setters,
 * and IsGuildNoty stays true until all three are false.
 */
using UnityEngine;

public class NGCGameDocument
{
	/// <summary>
	/// Created on the first read of Instance and never replaced afterwards.
	/// </summary>
	private static volatile NGCGameDocument instance;

    private string userPK;
    private string vf;
    private long uid;
    private DBCardDictionary cardDictionary;
    private PLAY_MODE playMode;
    private bool m_IsGuildBan = false;
    private bool m_IsGuildInvite = false;
    private bool m_IsGuildAccept = false;
    private string m_GuildAcceptUID;
    private string m_GuildAcceptGuildName;
    private int m_GuildImageVersion;
    private string m_ifunCookie;

    private long gvgSeed;
    private long gvgEtcSeed;

    private NGCGameOption option = new NGCGameOption();
    /// <summary>
    /// Starts as STORY until a caller assigns LastSelectBatleMode.
    /// </summary>
    DefineNGCGamePlay.BATTLE_MODE_TYPE eLastSelectBattleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.STORY;

	#region public properties

    string m_SID = string.Empty;
    string m_token = string.Empty;
   
    public bool ImmediatelyLoginChat { get; set;}

    public bool IsAttendance { get; set; }
    public bool IsOpenAttend { get; set; }
    public bool IsAttendNextPanel { get; set; }
    public NGCWCFWebAPIAttendanceVo AttendanceData { get; set; }
    public int PopupPackageGrade { get; set; }
    public NGCWCFWebAPIDefenseRankingInfoVo defenseRankingInfo { get; set; }
    public bool IsWorldBossNew { get; set; }

	public int[] RecommandQuest { set; get; }
    public bool IsOpenDailyQuest { set; get; }

    public string ChampionName_PvP { set; get; }
    public string ChampionName_Tower { set; get; }
    public string ChampionName_Defense { set; get; }

	public NGCResChaCustomization ChaCustomization { 
		get{
			return m_ChaCustomization;
		}
		set{
			m_ChaCustomization = value;
		}
	}
    /// <summary>
    /// Backing store for ChaCustomization and public itself, so writes through either name change
    /// the same value. It starts as a new instance rather than null.
    /// </summary>
    public NGCResChaCustomization m_ChaCustomization = new NGCResChaCustomization();

    public DefineNGCGamePlay.BATTLE_MODE_TYPE LastSelectBatleMode 
    {
        get { return eLastSelectBattleMode; }
        set { eLastSelectBattleMode = value; }
    }


    public string GuildAcceptGuildName
    {
        get { return m_GuildAcceptGuildName; }
    }
    public int GuildImageVersion
    {
        get { return m_GuildImageVersion; }
    }

    public PLAY_MODE PlayMode
    {
        get { return playMode; }
        set { playMode = value; }
    }

    public long GVG_SEED
    {
        get { return gvgSeed; }
        set { gvgSeed = value; }
    }
    public long GVG_ETC_SEED
    {
        get { return gvgEtcSeed; }
        set { gvgEtcSeed = value; }
    }

    public string UserPK
    {
        get { return userPK; }
        set { userPK = value; }
    }

    public string Vf
    {
        get { return vf; }
        set { vf = value; }
    }

    public long UID
    {
        get { return uid; }
        set { uid = value; }
    }

    /// <summary>
    /// Read-only reference: callers change options on the one NGCGameOption created with the
    /// document, not by swapping it.
    /// </summary>
    public NGCGameOption Option { get { return option; } }

    public bool IsGuildBan { get { return m_IsGuildBan; } set { m_IsGuildBan = value; } }
    public bool IsGuildInvite { get { return m_IsGuildInvite; } set { m_IsGuildInvite = value; } }
    public bool IsGuildAccept { get { return m_IsGuildAccept; } set { m_IsGuildAccept = value; } }
    
    public string IFUN_COOKIE { get { return m_ifunCookie; } set { m_ifunCookie = value; } }
     
    public string SID { get { return m_SID; } set { m_SID = value; } }
    public string Token { get { return m_token; } set { m_token = value; } }


    #endregion
    #region public methods
    /// <summary>
    /// True while any of the accept, invite or ban flags is set, regardless of which one caused the
    /// popup.
    /// </summary>
    public bool IsGuildNoty
    {
        get 
        { 
            return IsGuildAccept || IsGuildInvite || IsGuildBan; 
        }
    }
    /// <summary>
    /// Forwards to the DBCardDictionary singleton on every read.
    /// </summary>
    public DBCardDictionary CardDic { get { return DBCardDictionary.Instance; } }

    /// <summary>
    /// Only raises the invite flag and shows the popup; no guild data is stored for an invite.
    /// </summary>
    public void SetGuildInvite()
    {
        m_IsGuildInvite = true;
        BSModalDlgMgr.root.guildPopupNoty.Show();
    }
    /// <summary>
    /// Does nothing at all when isOwner is false: no flag, no popup, no guild deletion. Otherwise
    /// the guild is removed from character data before the flag is raised and the popup shown.
    /// </summary>
    public void SetGuildBan( bool isOwner )
    {
        if( isOwner )
        {
            NGCCharacterMgr.Instance.Guild_Delete();
            m_IsGuildBan = true;
            BSModalDlgMgr.root.guildPopupNoty.Show();
        }
    }
    /// <summary>
    /// Writes the guild UID and symbol version both here and onto NGCCharacterMgr's character info,
    /// so the popup and later reads of ChaInfo see the same guild. This happens before the popup is
    /// shown.
    /// </summary>
    public void SetGuildAccept( string UID, string guildName, int guildImageVersion)
    {
        m_IsGuildAccept = true;
        m_GuildAcceptUID = UID;
        m_GuildAcceptGuildName = guildName;
        m_GuildImageVersion = guildImageVersion;
        NGCCharacterMgr.Instance.ChaInfo.GuildUID = UID;
        NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion = guildImageVersion;
        BSModalDlgMgr.root.guildPopupNoty.Show();
    }

    

    #endregion

    #region Singleton

    private NGCGameDocument(){}

	public static NGCGameDocument Instance
	{
		get 
		{ 
			if( instance == null ) 
			{ 
                NGCGameDocument.instance = new NGCGameDocument();
			} 
			
			return instance;  
		} 
	} 

	#endregion

    #region public enums

    /// <summary>
    /// Members take the values 0 through 6 in declaration order, so inserting or reordering entries
    /// changes the stored numbers of existing modes.
    /// </summary>
    public enum PLAY_MODE
    {
        STORY,
        DEFENSE,
        WORLD_BOSS,
		SPECIAL,
		CARD_BATTLE,
        TUTORIAL,
        PVP
    }

    #endregion
    /// <summary>
    /// Returns Option.LanType converted with ToString and nothing else.
    /// </summary>
    public string GetLangTagText()
    {
        return Option.LanType.ToString();
    }
}
