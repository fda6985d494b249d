/*
 * Keeps a singleton list of objects that answer the back button. Add_BackGameObj appends an object
 * unless it is already present. Delete_BackGameObj removes the first match. Back plays a page
 * sound and closes the most recently added object, unless the list is empty, Use(false) has
 * switched handling off, or the tutorial check consumes the press.
 */
using UnityEngine;
using System.Collections.Generic;

internal class NGCBackBtnMgr 
{
    private static volatile NGCBackBtnMgr instance;

    private List<UI_BackBtnObj> m_list = new List<UI_BackBtnObj>();
    bool m_bUse = true;

	private NGCBackBtnMgr() {} 
	
	public static NGCBackBtnMgr Instance
	{
		get 
		{ 
			if( instance == null ) 
			{ 
                NGCBackBtnMgr.instance = new NGCBackBtnMgr();
			} 
			
			return instance;  
		} 
	} 


    public void Use( bool bUse )
    {
        m_bUse = bUse;
    }

    public void Back()
    {
        if (m_list.Count < 1 || m_bUse == false)
            return;
        if (TutorialMgr.Instance.BackButtonSkipActiveTutorial())
            return;

        ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01");
        // Only the newest entry is closed. This method never removes it from the list; the list
        // shrinks only through Delete_BackGameObj.
        m_list[m_list.Count - 1].Close();
    }


    public void Add_BackGameObj( UI_BackBtnObj obj )
    {
        // 같은 obj 가 있으면 넣지 않음.
        for (int i = 0; i < m_list.Count; i++)
        {
            if (m_list[i] == obj)
                return;
        }

        m_list.Add ( obj );        
    }
    public void Delete_BackGameObj( UI_BackBtnObj obj )
    {
        for( int i = 0; i < m_list.Count; i++ )
        {
            if( m_list[i] == obj )
            {
                m_list.RemoveAt( i );
                break;
            }
        }
    }
   
}
