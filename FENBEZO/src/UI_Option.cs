/*
 * Options popup that switches between a lobby page and an in-game page. It mirrors the stored
 * options onto toggle rows and writes toggle changes back to NGCGameDocument.Instance.Option. show
 * opens only from STOP_HIDE, fills every toggle through setting and starts the show schedule.
 * StopProcess sets STOP_SHOW and CloseProcess returns to STOP_HIDE. BN_Close plays the hide
 * schedule only from STOP_SHOW, so opening and closing cannot overlap. Toggle handlers read the
 * chosen side from a ToggleMessage, where left means on.
 */
using UnityEngine;
using System;

public class UI_Option : UI_BaseEntity
{
    public UIEventTimeScheduler m_ShowEventScheduler;
    public UIEventTimeScheduler m_HideEventScheduler;
    public UI_OptionLobby  m_OptionLobby;
    public UI_OptionInGame m_OptionInGame;
    public UIButton m_BtnInGameExit;
    
    public override void init(){
        base.init();
        Tag = typeof(UI_Option).Name;
        if(m_OptionLobby != null){
            m_OptionLobby.init();
        }
        if(m_OptionInGame != null){
            m_OptionInGame.init();
        }
    }
    
    
    /// <summary>
    /// Tracks the popup animation: show requires STOP_HIDE and BN_Close requires STOP_SHOW, so both
    /// are refused while a PLAY state is set.
    /// </summary>
    public enum ANIMATION_STATE{
        STOP_HIDE = 0,
        STOP_SHOW,
        PLAY_HIDE,
        PLAY_SHOW
    }
    
    private ANIMATION_STATE uiState = ANIMATION_STATE.STOP_HIDE;
    
    /// <summary>
    /// show returns at once for CARD and NONE, so only LOBBY and INGAME open the popup.
    /// </summary>
    public enum OPTION_TYPE
    {
        LOBBY,
        INGAME,
        CARD,
        NONE
    }
    
    #region toggle type.
    /// <summary>
    /// Each value indexes m_UILobbyToggles, so the inspector array must keep this order; setting
    /// never fills the Bloom_Effect slot.
    /// </summary>
    [System.Serializable]
    public enum ToggleType_Lobby
    {
        Bloom_Effect,
        Shadow,
        BGM,
        EFM,
        AutoCombo,
        Friend,
        Push,
        Text,
        Video,
    }
    
    /// <summary>
    /// Indexes m_UIInGameToggles the same way. AutoCombo_PVP exists only here, so Text and Video
    /// sit at different positions in the two arrays (6 and 7 here, 7 and 8 in the lobby).
    /// </summary>
    [System.Serializable]
    public enum ToggleType_InGame
    {
            Bloom_Effect,
            Shadow,
            BGM,
            EFM,
            AutoCombo,
            AutoCombo_PVP,
            Text,
            Video
    }    
    #endregion
    
    #region unity inspector property. drag and drop.
    public UI_ComUIToggle[] m_UILobbyToggles;
    public UI_ComUIToggle[] m_UIInGameToggles;
    
    /// <summary>
    /// Parallel arrays indexed by language value: element i is the check mark and change button for
    /// the LanType whose value is i. m_bnLanguageChange must be at least as long as
    /// m_objLanguageCheck.
    /// </summary>
    public GameObject[] m_objLanguageCheck = null;
    public UIButton[]m_bnLanguageChange = null;
    #endregion
    
    #region main function.
    /// <summary>
    /// Copies every stored option onto its toggles, writing both the lobby and in-game arrays
    /// whichever page is shown. Shadow, BGM, effect sound and both auto combo flags are also
    /// re-applied to the game, not just displayed.
    /// </summary>
    private void setting(){
        SetShadowToggle();
        SetBGMToggle();
        SetEFMToggle();
        SetAutoComboToggle();
        SetAutoComboPvPToggle();  // 자동콤보 (대전모드).
        SetFriendToggle();
        SetPushToggle();
        SetTextToggle();
        SetVideoToggle();
        SetLanguage();
    }
    
    public void show(OPTION_TYPE optionType_){
        if(optionType_ == OPTION_TYPE.NONE){
            return;
        }
        if(optionType_ == OPTION_TYPE.CARD){
            return;
        }
        if(!checkEqualState(ANIMATION_STATE.STOP_HIDE)) {
            return;
        }
        switch (optionType_){
            case OPTION_TYPE.LOBBY:
                m_OptionLobby.show();
                break;
            case OPTION_TYPE.INGAME:
                m_OptionInGame.show();
                break;
        }
        setting();
        setActive(true);
        // With no show schedule the popup becomes visible but uiState stays STOP_HIDE, so BN_Close
        // ignores it and a second show call is still accepted.
        if(m_ShowEventScheduler != null){
            m_ShowEventScheduler.play();
            playShow();
        }
    }
    
    public void SetActiveBtnInGameExit(bool isActive)
    {
        m_BtnInGameExit.isEnabled = isActive;   
    }
    
    void playShow() {uiState = ANIMATION_STATE.PLAY_SHOW;}
    void playHide() {uiState = ANIMATION_STATE.PLAY_HIDE;}
    void stopShow() {uiState = ANIMATION_STATE.STOP_SHOW;}
    void stopHide() {uiState = ANIMATION_STATE.STOP_HIDE;}
    
    bool checkEqualState(ANIMATION_STATE state_){
        bool rv = false;
        if(uiState == state_){
            rv = true;
        }
        return rv;
    }
    
    /// <summary>
    /// Unpauses story mode, saves the options, releases both pages and hides the popup, then
    /// returns uiState to STOP_HIDE so that show accepts the next call. Account linking, logout,
    /// card PvP return and in-game exit all pass through here.
    /// </summary>
    public void CloseProcess() 
    {
        if(NGCInGameStoryModeMgr.Instance != null) 
        {
            NGCInGameStoryModeMgr.Instance.PauseGame(false);
        }
        
        NGCGameDocument.Instance.Option.SaveOption(false);//옵션 잘 설정되었는지 확실히 하려면, 저장해야.
        
        if(m_OptionLobby != null){
            m_OptionLobby.release();
        }
        if(m_OptionInGame != null){
            m_OptionInGame.release();
        }
        setActive(false);
        stopHide();
    }
        
    /// <summary>
    /// Marks the popup as fully shown, the state BN_Close requires, and pauses story mode if its
    /// manager exists.
    /// </summary>
    void StopProcess()
    {
        if(NGCInGameStoryModeMgr.Instance != null) 
        {
            NGCInGameStoryModeMgr.Instance.PauseGame(true);
        }
        stopShow();
    }
    
    /// <summary>
    /// Unpauses story mode without changing uiState.
    /// </summary>
    void ResumeProcess()
    {
        if(NGCInGameStoryModeMgr.Instance != null) 
        {
            NGCInGameStoryModeMgr.Instance.PauseGame(false);
        }
    }
    
    /// <summary>
    /// The PvP in-game notice is sent before the state check, so it goes out even when the close is
    /// then refused. Both pages are reset only when a hide schedule exists.
    /// </summary>
    void BN_Close(){  
        if (NGCPvPMgr.Instance.InGame != null)
        {
            NGCPvPMgr.Instance.InGame.ProcessOnShowOptionMenu(false);
        }
        
        if(!checkEqualState(ANIMATION_STATE.STOP_SHOW)){
            return;
        }
        
        if(m_HideEventScheduler != null){
            m_HideEventScheduler.play();        
            playHide();
            if(m_OptionLobby != null){
                m_OptionLobby.reset();
            }
            if(m_OptionInGame != null){
                m_OptionInGame.reset();
            }
        }
    }
    
    /// <summary>
    /// Asks for confirmation before leaving a battle; only OK runs InGameExitProcess and cancel
    /// does nothing.
    /// </summary>
    void RMUIEOptionToLobby()
    {
        BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Battle_Stop), BSModalDlgMgr.TYPE.OKCANCEL,
                new BSModalDlgMgr.DelegateFunc(InGameExitProcess), null, 
                DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel
            );
    }
    
    /// <summary>
    /// Forwards the exit to the in-game UI manager by SendMessage, then closes the popup whether or
    /// not that manager exists.
    /// </summary>
    void InGameExitProcess()
    {
        if (NGCUIInGameMgr.root != null)
        {
            NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEOptionToLobby");
        }
        
        CloseProcess();
    }
    
    void BN_CardPvPGoToLobby()
    {
        CloseProcess();
    }
    
    void BN_Speed(){
        BN_Close();
        if(checkEqualState(ANIMATION_STATE.PLAY_HIDE)){
            
        }
    }

    /// <summary>
    /// Stores the flag and passes it to the control manager with false as the second argument; the
    /// PvP variant below passes true.
    /// </summary>
    void SetInGameAutoCombo(bool isActive_)    //인게임에서 기본필살기코인자동콤보기능으로 변경
    {
        NGCGameDocument.Instance.Option.IsOnAutoCombo = isActive_; //인게임 중에만
        BSControlMgr.Instance.SetAutoCombo(NGCGameDocument.Instance.Option.IsOnAutoCombo, false);   
    }
    
    void SetInGameAutoCombo_PVP(bool isActive_)
    {
        NGCGameDocument.Instance.Option.IsOnAutoCombo_PVP = isActive_; //대전 중에만
        BSControlMgr.Instance.SetAutoCombo(NGCGameDocument.Instance.Option.IsOnAutoCombo_PVP, true );   
    }
    
    /// <summary>
    /// LEFT stands for on and RIGHT for off, matching IsToggleLeft in the handlers. The stored
    /// value is then re-applied through TurnOnShadow, and the same pattern serves BGM and effect
    /// sound.
    /// </summary>
    void SetShadowToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.Shadow].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnShadow == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        m_UIInGameToggles[(int)ToggleType_InGame.Shadow].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnShadow == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        NGCGameDocument.Instance.Option.TurnOnShadow(NGCGameDocument.Instance.Option.IsOnShadow);   
    }
    
    void SetBGMToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.BGM].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnBGMSound == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        m_UIInGameToggles[(int)ToggleType_InGame.BGM].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnBGMSound == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        NGCGameDocument.Instance.Option.TurnOnBGMSound(NGCGameDocument.Instance.Option.IsOnBGMSound);   
    }
    
    void SetEFMToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.EFM].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnFXSound == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        m_UIInGameToggles[(int)ToggleType_InGame.EFM].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnFXSound == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        NGCGameDocument.Instance.Option.TurnOnFXSound(NGCGameDocument.Instance.Option.IsOnFXSound);   
    }
    
    void SetAutoComboToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.AutoCombo].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnAutoCombo == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        m_UIInGameToggles[(int)ToggleType_InGame.AutoCombo].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnAutoCombo == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        SetInGameAutoCombo(NGCGameDocument.Instance.Option.IsOnAutoCombo);
    }
    
    /// <summary>
    /// Writes only the in-game array, since the lobby enum has no PvP auto combo slot.
    /// </summary>
    void SetAutoComboPvPToggle()
    {
        m_UIInGameToggles[(int)ToggleType_InGame.AutoCombo_PVP].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnAutoCombo_PVP == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        SetInGameAutoCombo_PVP(NGCGameDocument.Instance.Option.IsOnAutoCombo_PVP);
    }
    
    /// <summary>
    /// Friend and push notification toggles exist only on the lobby page and are only displayed
    /// here; unlike shadow or sound, setting does not re-apply them.
    /// </summary>
    void SetFriendToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.Friend].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnFriendNotify == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);

    }
    
    void SetPushToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.Push].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnPushNotify == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);

    }
    
    /// <summary>
    /// Text and video toggles appear on both pages but are only displayed here; Text_Play and
    /// Video_Play_Once store any changes.
    /// </summary>
    void SetTextToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.Text].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnTextPlay == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        m_UIInGameToggles[(int)ToggleType_InGame.Text].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnTextPlay == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
    }
    
    void SetVideoToggle()
    {
        m_UILobbyToggles[(int)ToggleType_Lobby.Video].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnVideoPlayOnce == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
        m_UIInGameToggles[(int)ToggleType_InGame.Video].setUIToggleStatus(NGCGameDocument.Instance.Option.IsOnVideoPlayOnce == true ? 
            UI_ComUIToggle.ToggleState.LEFT : UI_ComUIToggle.ToggleState.RIGHT);
    }

    /// <summary>
    /// Example: with LanType 2, element 2 shows its check mark and has its button disabled, while
    /// every other language button stays enabled so it can be picked.
    /// </summary>
    void SetLanguage()
    {
        for (int i = 0; i < m_objLanguageCheck.Length; ++i)
        {
            m_objLanguageCheck[i].SetActive(i == (int)NGCGameDocument.Instance.Option.LanType);
            m_bnLanguageChange[i].isEnabled = (i == (int)NGCGameDocument.Instance.Option.LanType) ? false : true;
        }
    }
    
    /// <summary>
    /// The left side asks for confirmation before switching to HIGH quality, and OK applies it; the
    /// right side applies LOW at once without a dialog.
    /// </summary>
    void Texture_Quality(System.Object arg_){
        if(IsToggleLeft(arg_)){
            BSModalDlgMgr.root.ShowDlg( 3300001, BSModalDlgMgr.TYPE.OKCANCEL,
            new BSModalDlgMgr.DelegateFunc(Texture_Quality_High), new BSModalDlgMgr.DelegateFunc(Texture_Quality_Low),
            DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel
            );
        }else{
            NGCGameDocument.Instance.Option.SetUnityQuality(DefineSystem.NGC_UNITY_QUALITY.LOW);
        }
    }
    
    void Texture_Quality_High(){
        NGCGameDocument.Instance.Option.SetUnityQuality(DefineSystem.NGC_UNITY_QUALITY.HIGH);
    }
    
    void Texture_Quality_Low(){
    }
    
    void Bloom_Effect(System.Object arg_){
    }
    
    /// <summary>
    /// Each handler writes its option as soon as the toggle changes; CloseProcess then saves it.
    /// </summary>
    void Shadow(System.Object arg_){
        NGCGameDocument.Instance.Option.TurnOnShadow(IsToggleLeft(arg_));
    }
    
    void BGM(System.Object arg_){
        NGCGameDocument.Instance.Option.TurnOnBGMSound(IsToggleLeft(arg_));
    }
    
    void EFM(System.Object arg_){
        NGCGameDocument.Instance.Option.TurnOnFXSound(IsToggleLeft(arg_));
    }
    
    void AutoCombo(System.Object arg_){
        SetInGameAutoCombo(IsToggleLeft(arg_));
    }
    
    void AutoCombo_PVP(System.Object arg_){
        SetInGameAutoCombo_PVP(IsToggleLeft(arg_));
    }
    
    void Friend_Notify(System.Object arg_){
        NGCGameDocument.Instance.Option.TurnOnFriendNotify(IsToggleLeft(arg_));
    }
    
    void Push_Notify(System.Object arg_){
        NGCGameDocument.Instance.Option.TurnOnPushNotify(IsToggleLeft(arg_));
    }
    
    void Text_Play(System.Object arg_){
        NGCGameDocument.Instance.Option.TurnOnTextPlay(IsToggleLeft(arg_));
    }
    
    void Video_Play_Once(System.Object arg_){
        NGCGameDocument.Instance.Option.TurnOnVideoPlayOnce(IsToggleLeft(arg_));
    }
    #endregion
    
    #region support function
    void MemberCode(GameObject arg_){
        
    }
    
    void Coupon(GameObject arg_){
        
    }
    
    void Cafe(GameObject arg_){
        
    }
    
    void Credit(GameObject arg_){
    }
    
    /// <summary>
    /// Does nothing unless ComNGCApp.root.useWELVIVIK is set.
    /// </summary>
    void CustomerCenter(GameObject arg_){
        if (ComNGCApp.root.useWELVIVIK)
        {
            NPAccountMgr.Instance.ShowPlate(0);
        }
    }
    
    /// <summary>
    /// Closes the popup before starting the login link, so the options are saved and the pages
    /// released first.
    /// </summary>
    void SyncAccount(GameObject arg_){
        if (ComNGCApp.root.useWELVIVIK)
        {
            CloseProcess();
            NPAccountMgr.Instance.InterlockLogin();
        }
    }
    
    /// <summary>
    /// The clicked object's name must be the numeric language value; for example, an object named
    /// "3" selects type 3, and a non-numeric name makes Convert.ToInt32 throw. The choice waits in
    /// m_eSelectLanguage until the dialog's OK runs ChangeLanguageStart.
    /// </summary>
    void ChangeLanguage(GameObject arg_){ 
        m_eSelectLanguage =  (DefineSystem.NGC_LANGUAGE_NATION_TYPE)System.Convert.ToInt32(arg_.name);
        
        BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Setting_ChangeLanguage_Ask_Popup, BSModalDlgMgr.TYPE.OKCANCEL,
            new BSModalDlgMgr.DelegateFunc(ChangeLanguageStart), null,
            DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel
            );
    }    
    
    DefineSystem.NGC_LANGUAGE_NATION_TYPE m_eSelectLanguage;
    
    /// <summary>
    /// Common text is unloaded before LanType changes and reloaded after, so the reload reads the
    /// new language. This expects the first processing element to be an NGCResPEComText.
    /// </summary>
    void ChangeLanguageStart()
    {
        
        if (ComNGCApp.root.useWELVIVIK)
        {
            NPAccountMgr.Instance.SetLocaleFromNationType(m_eSelectLanguage);
        }
        
        NGCResPEComText comText = NGCResMgr.Instance.ProcElemList.Get(0) as NGCResPEComText;
        comText.UnLoadText_Common();
       
        NGCGameDocument.Instance.Option.LanType = m_eSelectLanguage;
        comText.ReLoad();
    }
        
    /// <summary>
    /// Closes and saves first. With useWELVIVIK set, the account logout runs with PostLogout as its
    /// callback; otherwise PostLogout runs directly.
    /// </summary>
    void LogOut(GameObject arg_){
        CloseProcess();
        if (ComNGCApp.root.useWELVIVIK)
        {
            NPAccountMgr.Instance.Logout(PostLogout);
        }
        else
        {
            PostLogout();
        }
    }
    
    /// <summary>
    /// Returns to the login scene only when a lobby manager exists.
    /// </summary>
    void PostLogout()
    {
        if (LobbyMgr.root != null)
        {
            LobbyMgr.root.BN_GoToLoginScene();
        }
    }
    /// <summary>
    /// A null argument counts as left, meaning on. Any other object must be a ToggleMessage,
    /// because the direct cast throws InvalidCastException for other types.
    /// </summary>
    bool IsToggleLeft(System.Object arg_)
    {
        bool rv = true;
        if(arg_==null){ 
            return rv; 
        }
        // toggle message 변경 
        ToggleMessage tm = (ToggleMessage) arg_;
        rv = tm.isToggleLeft();
        return rv; 
    }
    #endregion
}
