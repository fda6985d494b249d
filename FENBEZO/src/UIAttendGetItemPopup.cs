/*
 * Shows the item earned today on the attendance board. It looks up event set 1 with the board and
 * day that UIAttendPanel stored as ModifyAttendBoard and ModifyAttendCount, plus the user grade,
 * and shows the first reward item's name and icon. Apply depends on those modified values, so it
 * must run after the board has been built.
 */
using UnityEngine;

public class UIAttendGetItemPopup : UI_ActionControl_Popup
{
    public UILabel m_uiItemName = null;
    public UI_ItemInfo m_uiItemInfo = null;
  
    public void Apply()
    {                    
         DBAttendEventSet eventSet = NGCDataMgr.Instance.DBNAttendEventSetDic.Get(1);
        if( eventSet != null )
        {                
            int board = NGCGameDocument.Instance.AttendanceData.ModifyAttendBoard;
            int day   = NGCGameDocument.Instance.AttendanceData.ModifyAttendCount;
            int grade = NGCGameDocument.Instance.AttendanceData.UserGradeType;
                                    
            DBRewardSet reward
            = eventSet.FindRewardSet(board, grade, day);
                
            // When no reward matches or it has no items, nothing is updated and the name and icon
            // keep their previous contents.
            if( reward != null 
            &&  reward.Items.Count > 0 )
            {                
                m_uiItemName.text 
                    = DefineNGCGamePlay.GetItemName(reward.Items[0].Type, reward.Items[0].ItemID);
                    
                if( m_uiItemInfo != null )
                     m_uiItemInfo.SetItemData( 
                        LobbyMgr.root.preUIICon, 
                        (DefineNGCGamePlay.E_REWARD_TYPE)reward.Items[0].Type,
                        reward.Items[0].ItemID,
                        reward.Items[0].Min,
                        null );               
            }
        }        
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
        Disable();
    }
}
