/*
 * Builds the notice text by joining the localized string of each id in m_TextIDs in list order,
 * with no separator, and hides itself on close.
 */
using UnityEngine;
using SolriRel;
using System.Collections.Generic;

public class UIAttendNoticePopup : UI_ActionControl_Popup
{
    public UILabel m_uiNotice = null;
    public List<int> m_TextIDs = new List<int>();
              
    public void Apply()
    {        
        // Cleared first so that repeated Apply calls do not append the same text twice.
        m_uiNotice.text = string.Empty;
        
        foreach( int id in m_TextIDs )
            m_uiNotice.text += FLLocalizeMgr.Instance.Find(id);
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
