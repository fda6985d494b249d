/*
 * Top-level defense mode screen, published through the static root that Awake sets. Start
 * initializes the main panel. BeginMode shows the screen, requests the player's ranking info and
 * sets the tutorial location. EndMode hides the screen and empties the cached ranking list, and
 * OnExit also returns to the lobby.
 */
using UnityEngine;

public class UIDefenseMode : MonoBehaviour {
    
    #region singleton pattern
    /// <summary>
    /// Holds the most recently awakened instance and stays null until one wakes.
    /// </summary>
    public static UIDefenseMode root = null;
    #endregion
    
    #region Attributes
    public UIDefenseMain m_DefenseMain;
    #endregion
    
    #region Property
    public UIDefenseMain defenseMain {
        get { return m_DefenseMain; }
    }
    #endregion
    
    #region system methods
    
    private void Awake() {
        root = this;
    }
    
    // Use this for initialization
    private void Start() {
        Startup();
    }
    #endregion
    
    #region customize methods
    
    // Startup.
    private void Startup() {
        if(defenseMain != null) {
            // 메인 UI 초기화
            defenseMain.Initialize();
        }
    }
    
    // Begin Mode.
    public void BeginMode() {
        // 모드 활성화
        EnableMode();
        
        if(defenseMain != null) {
            // 랭킹 정보 조회
            defenseMain.GatherRankingInfo();
        }
        
        // Tells the tutorial system the player is now in the lobby's defense challenge screen.
        TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_Defense;
    }
    
    // EndMode.
    public void EndMode() {
        // 모드 비활성화
        DisableMode();
        
        if(defenseMain != null) {
            // Clears the loaded ranking pages so the next entry starts with an empty list.
            defenseMain.dataMgr.ClearData();
        }
    }
    
    // EnableMode.
    public void EnableMode() {
        this.gameObject.SetActive(true);
        
        if(defenseMain != null) {
            defenseMain.EnableMain();
        }
    }
    
    // DisableMode.
    public void DisableMode() {
        this.gameObject.SetActive(false);
        
        if(defenseMain != null) {
            defenseMain.DisableMain();
        }
    }
    
    // OnExit.
    private void OnExit() {
        EndMode();
        
        // Ends the mode before handing control back to the lobby.
        LobbyMgr.root.UI_BattleMode.BN_BackToLobby();
    }
    #endregion
}
