/*
 * Shows the returning-player gift track: five reward slots filled from attend event set 2, with
 * the slot matching returnCount shown as today's item. Earlier slots get check marks and today's
 * slot gets a stamp. UIAttendPanel sets returnCount, then calls Apply, Enable and Stamp in that
 * order. Stamp starts the stamp either at once or half a second later. Closing sends StartStamp to
 * the linked panel so the board's own stamp follows, and then hides this popup.
 */
using UnityEngine;

public class UIAttendComebackGiftPopup : UI_ActionControl_Popup
{
    public GameObject   m_objLinkedPanel  = null;

    public UILabel      m_uiItemName      = null;
    public UI_ItemInfo  m_uiTodayItemInfo = null;
    public UISprite[]   m_uiCheckMark     = null;
    public UIStamp[]    m_uiStamp         = null;
    public UI_ItemInfo[]m_uiItemInfo      = null;

    /// <summary>
    /// One-based: Stamp and StartStamp use returnCount - 1 as the slot index, so the default of 1
    /// makes the first slot today's.
    /// </summary>
    private int m_ReturnCount = 1;
    
    public int returnCount
    {
        get { return m_ReturnCount; }
        set { m_ReturnCount = value; }
    }
    
    public void Enable()
    {
        this.gameObject.SetActive(true);
    }
    
    public void Disable()
    {
        this.gameObject.SetActive(false);
    }

    protected override void Close()
    {
        // Without a linked panel, Close neither forwards the stamp nor hides the popup.
        if( m_objLinkedPanel != null )
        {
            m_objLinkedPanel.SendMessage("StartStamp", SendMessageOptions.DontRequireReceiver);
            Disable();
        }
    }
    
    public void Apply()
    {
        DBAttendEventSet eventSet = NGCDataMgr.Instance.DBNAttendEventSetDic.Get(2);
        if( eventSet != null )
        {                      
            for( int i=0; i<5; i++ )
            {                
                // Slot i shows reward step i+1 looked up with FindRewardSet(1, 0, i+1); only the
                // first item of each reward is displayed.
                DBRewardSet reward = eventSet.FindRewardSet(1, 0, i+1);
                if( reward != null )
                {
                    if( m_uiItemInfo[i] != null )
                         m_uiItemInfo[i].SetItemData( 
                            LobbyMgr.root.preUIICon, 
                            (DefineNGCGamePlay.E_REWARD_TYPE)reward.Items[0].Type,
                            reward.Items[0].ItemID,
                            reward.Items[0].Min,
                            null );
                   
                    // Example: returnCount 3 matches i = 2, so the third reward also fills the
                    // name label and the large today icon.
                    if( i+1 == returnCount )
                    {
                        m_uiItemName.text = DefineNGCGamePlay.GetItemName(reward.Items[0].Type, reward.Items[0].ItemID);
                        
                        if( m_uiTodayItemInfo != null )
                            m_uiTodayItemInfo.SetItemData( LobbyMgr.root.preUIICon, 
                                    (DefineNGCGamePlay.E_REWARD_TYPE)reward.Items[0].Type,
                                    reward.Items[0].ItemID,
                                    reward.Items[0].Min,
                                    null );                            
                    }
                }
            }
        }
    }
    
    public void Stamp()
    {
        // Example: returnCount 3 gives cnt 2, so check marks 0 and 1 are on and all later ones are
        // off; StartStamp then turns on mark 2.
        int cnt = returnCount - 1;
        for( int i=0; i<m_uiCheckMark.Length; i++ )
        {
            if( i < cnt )
                m_uiCheckMark[i].enabled = true;
            else
                m_uiCheckMark[i].enabled = false;
        }
        
        // When IsOpenAttend is false and IsAttendance is true, the stamp starts after 0.5 seconds
        // through Invoke, which finds StartStamp by name; otherwise it starts immediately.
        if( NGCGameDocument.Instance.IsOpenAttend == false 
        && NGCGameDocument.Instance.IsAttendance )
            Invoke("StartStamp", 0.5f);
        else
            StartStamp();
    }
    
    void StartStamp()
    {
        int cnt = returnCount - 1;
        
        if( m_uiStamp != null&& 
            m_uiStamp.Length > cnt )
        {       
            // Today's check mark is always turned on, but the stamp animation plays only under the
            // same condition that delayed the start; msgObj points the stamp back at this object.
            m_uiCheckMark[cnt].enabled = true;
            
            m_uiStamp[cnt].msgObj = gameObject;
                    
            if( NGCGameDocument.Instance.IsOpenAttend == false 
            && NGCGameDocument.Instance.IsAttendance )
                m_uiStamp[cnt].Play();
        }                
    }
    
    void FinishStamp()
    {
    }
}
