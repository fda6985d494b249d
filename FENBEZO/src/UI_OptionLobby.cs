/*
 * Lobby page of the options popup that shows account controls, a version label and a tab set. show
 * activates the page and its scroll panel, fills the account area and selects tab 0; release hides
 * both again. selectTab shows exactly one tab, marks its button and plays a page-change sound.
 */
using UnityEngine;

public class UI_OptionLobby : UI_BaseEntity {
    public UI_SelectButton[] m_TabButton;
    public GameObject[] m_Tab;
    public GameObject m_ScrollPanel;
    public GameObject m_btnInterlock;
    public GameObject m_btnLogout;
    public UILabel m_WelvivikNo;
    public UILabel m_Version;
    public GameObject[] m_Icons;

    public override void init(){
        base.init();
    }
    public void show(){
        setActive(true);
        m_ScrollPanel.SetActive(true);
        setting();
        selectTab("0");
    }
    
    void setting()
    {
        // Account controls change only when useWELVIVIK is set; the version label is filled in
        // every case.
        if (ComNGCApp.root.useWELVIVIK)
        {
            // A guest sees the link button, and a signed-in account sees the logout button
            // instead.
            if (NPAccountMgr.Instance.IsGuest())
            {
                m_btnInterlock.SetActive(true);
                m_btnLogout.SetActive(false);
            }
            else
            {
                m_btnInterlock.SetActive(false);
                m_btnLogout.SetActive(true);
            }
            
            // All icons are hidden first, so at most one shows. Each of three login type codes
            // selects one icon, and any other code leaves none visible.
            foreach (GameObject icon in m_Icons)
            {
                icon.SetActive(false);
            }
            switch(NPAccountMgr.Instance._loginType)
            {
                case 101 :
                    m_Icons[0].SetActive(true);
                    break;
                case 103 :
                    m_Icons[1].SetActive(true);
                    break;
                case 1 :
                    m_Icons[2].SetActive(true);
                    break;
            }
            m_WelvivikNo.text = NPAccountMgr.Instance._npsn;
        }
        m_Version.text = PatchMgr.Instance.Version.GetClientVersion();
    }
    
    public override void update(){
        base.update();
    }
    
    public override void release(){
        base.release();
        setActive(false);
        m_ScrollPanel.SetActive(false);
    }
    
    public override void reset(){
        base.reset();
        init();
    }
    
    #region support function
    
    private void BN_Forum()
    {
        Application.OpenURL("https://m.forum.example/forum/15");
    }

    void BN_Close(){   
        if(ComNGCSceneLobby.root != null)
        {
            ComNGCSceneLobby.root.chaRootWithUIGO.resetCharModelRotate();
        }
    }
        
    /// <summary>
    /// The index arrives as a string, such as "1", and is parsed. m_TabButton must be at least as
    /// long as m_Tab, and an out-of-range index hides every tab.
    /// </summary>
    void selectTab(System.Object index_){ 
        string tabString = (string)index_;
        int index = System.Convert.ToInt32(tabString); 
        for(int i=0; i<m_Tab.Length; i++){
            if(i == index){
                m_Tab[i].SetActive(true);
                m_TabButton[i].setSelectedState(true);
            }else{
                m_Tab[i].SetActive(false);
                m_TabButton[i].setSelectedState(false);
            }
        }
        ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01"); // UI_Page_Chage_01.wav 
    }
    #endregion
}
