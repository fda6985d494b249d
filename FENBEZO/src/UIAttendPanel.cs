/*
 * Runs the attendance board. Startup builds one element per day on a grid and works out which
 * board and day today's reward belongs to. It then picks the popups to show before today's stamp:
 * a grade-change popup, the returning-player popup, or neither. StartStamp stamps today's element.
 * FinishStamp shows the earned-item popup and makes the board closable. Close destroys the
 * elements, hides the panel, opens the next offer or the daily quests once, and sets IsOpenAttend.
 */
using UnityEngine;
using System.Collections.Generic;

using SolriRel;

public class UIAttendPanel : UI_ActionControl_Popup
{	
	/// <summary>
	/// Assigned in Awake, so it refers to the instance that woke most recently.
	/// </summary>
	public static UIAttendPanel root;

    public GameObject   m_ElementPrefab;
    public GameObject   m_DayRoot;
    /// <summary>
    /// Extra gap added to the board sprite's width and height to give the column and row pitch.
    /// </summary>
    public float        offsetX;
    public float        offsetY;

    public UILabel      m_laTitle;
    public UISprite     m_uiBoard;
    public UISprite[]   m_uiGrade;

    public UIAttendComebackGiftPopup    m_CombackPopup  = null;
    public UIAttendGetItemPopup         m_GetItemPopup  = null;
    public UIAttendNoticePopup          m_NoticePopup   = null;
	public UIAttendChangeGradePopup		m_ChangeGradePopup  = null;

    /// <summary>
    /// Number of day cells, and also the day a count wraps to when stepping back goes below 1.
    /// </summary>
    public int dayCount = 14;
    List<GameObject> m_DayList = new List<GameObject>();
    
    /// <summary>
    /// One-based index of today's cell; StartStamp stamps element curDayCount - 1.
    /// </summary>
    public int curDayCount { get;set; }
	
    void Awake()
    {
		root = this;

        turnOnCloseable = true;
    }

    public void Startup()
    {
        CreateDayCount();

        SetupPopup();
    }



    void CreateDayCount()
    {
        if( m_ElementPrefab != null )
        {
            float offX = m_uiBoard.width + offsetX;
            float offY = m_uiBoard.height + offsetY;

            float startX = m_ElementPrefab.transform.localPosition.x;
            float startY = m_ElementPrefab.transform.localPosition.y;
            
            // Seven cells per row, so the default 14 days form two rows.
            int i = 7;

            DBAttendEventSet eventSet = NGCDataMgr.Instance.DBNAttendEventSetDic.Get(1);
            int board = NGCGameDocument.Instance.AttendanceData.AttendBoard;
            int gradeType = NGCGameDocument.Instance.AttendanceData.UserGradeType;
            int day = NGCGameDocument.Instance.AttendanceData.AttendCount;

            // OldBoard records whether the board was 1 before the adjustments below; StartStamp
            // uses it to make the panel closable at once.
            if( board == 1 )
                NGCGameDocument.Instance.AttendanceData.OldBoard = true;
            else
                NGCGameDocument.Instance.AttendanceData.OldBoard = false;
            
            // Steps back one day; at 0 the day wraps to dayCount and the board steps back too,
            // wrapping to the grade's last board. Example: board 3, day 1 becomes board 2, day 14.
            if( --day <= 0 )
            {
                day = dayCount;
                if( --board <= 0 )
                    board = eventSet.GetLastAttendBoard(gradeType);
            }
            
            // Board 1 never reaches the reward lookup, because it is replaced by 2 here.
            if( board == 1 )
                board = 2;
            
            // Read later by UIAttendGetItemPopup.Apply to find the reward to show.
            NGCGameDocument.Instance.AttendanceData.ModifyAttendBoard = board;    
            NGCGameDocument.Instance.AttendanceData.ModifyAttendCount = day;
            
            foreach( UISprite grade in m_uiGrade )
                grade.enabled = false;
                
            // Grades other than 1 to 3 leave the title unchanged and every grade sprite hidden.
            switch( gradeType )
            {
            case 1 :
                m_laTitle.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.AttendBoard_NormalGrade);
                m_uiGrade[0].enabled = true;
                break;
            case 2 :
                m_laTitle.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.AttendBoard_VIPGrade);
                m_uiGrade[1].enabled = true;
                break;
            case 3 :
                m_laTitle.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.AttendBoard_VVIPGrade);
                m_uiGrade[2].enabled = true;
                break;
            }

            curDayCount = day;

            for( int j=0; j<dayCount; j++ )
            {
                GameObject element   = (GameObject)GameObject.Instantiate( m_ElementPrefab, Vector3.zero, Quaternion.identity );

                element.transform.parent = m_DayRoot.transform;
                element.transform.localScale = m_ElementPrefab.transform.localScale;

                UIAttendElement elem = element.GetComponent<UIAttendElement>();
                if( elem != null )
                {
                    elem.msgObj = gameObject;
                    elem.day = j+1;                    
                    // Each element gets its one-based day and today's count, and msgObj points it
                    // back at this panel.
                    elem.Apply(curDayCount);
                }
                
                // Example with i = 7: j = 9 gives column 2 and row 1, so x = startX + 2*offX and y
                // = startY - offY; rows run downward.
                element.transform.localPosition =   new Vector3( startX + j%i * offX,  startY - j/i * offY );

                element.SetActive(true);

                m_DayList.Add(element);
            }
        }
    }

    void ClearDayCount()
    {        
        foreach( GameObject element in m_DayList )
            GameObject.Destroy(element);

        m_DayList.Clear();
    }
    
	void StartChangeGrade( int prevGrade, DefineNGCGamePlay.FUNC_DEFAULT funcEnd )
	{
        // The current buyerGrade is saved under the UID key before the popup shows, so the next
        // SetupPopup compares against the new grade and does not repeat the change.
        UnityEngine.PlayerPrefs.SetInt( NGCGameDocument.Instance.UID + "_Vip", NGCCharacterMgr.Instance.buyerGrade ); 
        UnityEngine.PlayerPrefs.Save();       

        m_ChangeGradePopup.Show(prevGrade, funcEnd);
	}
	
	void StartCombackPopup()
    {
        if( m_CombackPopup != null )
        {
            m_CombackPopup.returnCount = NGCGameDocument.Instance.AttendanceData.ReturnCount;
            m_CombackPopup.Apply();
            m_CombackPopup.Enable();
            
            m_CombackPopup.Stamp();                       
        }
        
    }
    
    public void SetupPopup()
    {
        int returnCount = NGCGameDocument.Instance.AttendanceData.ReturnCount;
        
		bool isOpens = NGCGameDocument.Instance.IsOpenAttend;
		bool isAttend = NGCGameDocument.Instance.IsAttendance;

		int attendBuyerGrade = UnityEngine.PlayerPrefs.GetInt(NGCGameDocument.Instance.UID + "_Vip");
		// A missing key reads as 0 and is treated as grade 1.
		if( attendBuyerGrade == 0 )
		{
			attendBuyerGrade = 1;
		}
	
        // Both popups need IsOpenAttend false and IsAttendance true. A returning player gets an
        // optional grade change followed by the comeback popup. A grade change alone leads to
        // StartStamp. Every other case stamps at once.
        if( returnCount > 0 &&
            isOpens == false && isAttend )
        {
			if( NGCCharacterMgr.Instance.buyerGrade != attendBuyerGrade )
			{
				StartChangeGrade( attendBuyerGrade, StartCombackPopup );
			}
			else
			{
		        StartCombackPopup();				
			}
        }
        else if( NGCCharacterMgr.Instance.buyerGrade != attendBuyerGrade &&
            isOpens == false && isAttend )
		{
			StartChangeGrade( attendBuyerGrade, StartStamp );
		}
        else
        {
            StartStamp();
        }
    }

    public void EnablePanel()
    {
        this.gameObject.SetActive(true);
    }

    public void DisablePanel()
    {
        this.gameObject.SetActive(false);
    }

    protected override void Close()
    {
        // Elements are destroyed so that a later Startup does not add a second grid on top.
        ClearDayCount();

        DisablePanel();
        
        OpenNextPanel();
        
        // Set last; once true, SetupPopup skips both popups and stamps without waiting for
        // FinishStamp.
        NGCGameDocument.Instance.IsOpenAttend = true;
    }

    public void StartStamp()
    {        
        int cnt = curDayCount - 1;

        // If no elements were created, for example without a prefab, nothing is stamped.
        if( m_DayList.Count > cnt )
        {
            GameObject element   = m_DayList[cnt];

            UIAttendElement elem = element.GetComponent<UIAttendElement>();
            if( elem != null )
                elem.Stamp();                                
        }
        
        // The board can be closed at once when no new stamp is pending; otherwise it waits for
        // FinishStamp.
        if( NGCGameDocument.Instance.IsOpenAttend 
        ||  NGCGameDocument.Instance.IsAttendance == false )
            isCloseable = true;
            
        if( NGCGameDocument.Instance.AttendanceData.OldBoard )
            isCloseable = true;
    }
    
    public void FinishStamp()
    {
        if( m_GetItemPopup != null )
        {            
            m_GetItemPopup.Apply();
            m_GetItemPopup.Enable();
        }           
        
        isCloseable = true;
    }

    void OpenNextPanel()
    {
        // Runs only while IsAttendNextPanel is set. The monthly offer comes first, then the
        // package offer if the monthly one did not open, then the daily quests if neither opened.
        // The flag is cleared afterwards.
        if( NGCGameDocument.Instance.IsAttendNextPanel == true )
        {
            bool isOpenCashShop = false;
            
            if( LobbyMgr.root != null && LobbyMgr.root.monthlyProductPanel != null )
            {
                isOpenCashShop = LobbyMgr.root.monthlyProductPanel.Show();
            }
            
            if( isOpenCashShop == false && LobbyMgr.root != null && LobbyMgr.root.packageProductPanel != null )
            {
                isOpenCashShop = LobbyMgr.root.packageProductPanel.Startup();
            }

            if( isOpenCashShop == false && LobbyMgr.root != null && LobbyMgr.root.dailyQuestPanel != null )
            {
                LobbyMgr.root.dailyQuestPanel.Show(NGCGameDocument.Instance.RecommandQuest);            
            }
            
            NGCGameDocument.Instance.IsAttendNextPanel = false;
        }
    }

    void BN_NoticePopup()
    {        
        if( m_NoticePopup != null )
        {            
            // The notice text is rebuilt each time before the popup is shown.
            m_NoticePopup.Apply();
            m_NoticePopup.Enable();
        }
    }
}
