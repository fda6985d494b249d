/*
 * One row of the defense ranking list. The owner sets charIdx, msgObject and rankingInfo and then
 * calls Apply, which writes rank, name, comment, floor, kill count and guild symbol into the
 * widgets. A click forwards the row's character index to msgObject, and OnVisit requests another
 * player's details.
 */
using UnityEngine;

public class UIDefenseRankingElement : MonoBehaviour {
    // UI.
    public UISprite m_SelectBar;
    public UISprite m_UnselectBar;
    public UISprite m_GuildIcon;
    public UILabel m_Ranking;
    public UILabel m_CharName;
    public UILabel m_Comment;
    public UILabel m_Floor;
    public UILabel m_KillCount;
    public UISprite m_FirstIcon;
    public UISprite m_SecondIcon;
    public UISprite m_ThirdIcon;
    public UI_Guild_Symbol m_GuildSymbol;
    
    // Msg Object.
    private GameObject m_MsgObject;
    
    // CharIdx.
    private string m_CharIdx;
    
    // Defence Ranking Info.
    private NGCWCFWebAPIDefenseRankingVo m_RankingInfo;
    
    #region Property
    
    // MsgObject.
    public GameObject msgObject {
        get { return m_MsgObject; }
        set { m_MsgObject = value; }
    }
    
    // CharIdx.
    public string charIdx {
        get { return m_CharIdx; }
        set { m_CharIdx = value; }
    }
    
    // UIDefenseRankingInfo.
    public NGCWCFWebAPIDefenseRankingVo rankingInfo {
        get { return m_RankingInfo; }
        set { m_RankingInfo = value; }
    }
    #endregion
    
    #region Public Unity API
    
    // Apply.
    public void Apply() {
        // With no ranking info, every widget keeps its previous content.
        if(rankingInfo != null) {
            // Ranking
            ApplyRanking(rankingInfo.Ranking);
            
            // CharName
            ApplyCharName(rankingInfo.Name);
            
            // Comment
            ApplyComment(rankingInfo.Comment);
            
            // Floor
            ApplyFloor(rankingInfo.Floor);
            
            // KillCount
            ApplyKillCount(rankingInfo.Floor, rankingInfo.MonsterCount);
            
            // GuildSymbol
            ApplyGuildSymbol(rankingInfo.GuildImageVersion);
        }
    }
    
    // ApplyRanking.
    private void ApplyRanking(int ranking) {
        // Everything is hidden first so that a row applied again for another rank does not keep an
        // old icon. Ranks 1 to 3 show a medal icon, and any other value, including 0, shows text.
        m_FirstIcon.enabled = false;
        m_SecondIcon.enabled = false;
        m_ThirdIcon.enabled = false;
        m_Ranking.enabled = false;
        switch(ranking) {
        case 1:
            m_FirstIcon.enabled = true;
            break;
        case 2:
            m_SecondIcon.enabled = true;
            break;
        case 3:
            m_ThirdIcon.enabled = true;
            break;
        default:
            m_Ranking.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110002, new object[] { ranking });
            m_Ranking.enabled = true;
            break;
        }
    }
    
    // ApplyCharName.
    private void ApplyCharName(string name) {
        m_CharName.text = name;
    }
    
    // ApplyComment.
    private void ApplyComment(string comment) {
        m_Comment.text = comment;
    }
    
    // ApplyFloor.
    private void ApplyFloor(int floor) {
        m_Floor.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110003, new object[] { floor });
    }
    
    // ApplyKillCount
    private void ApplyKillCount(int floor, int monsterCount) {
        // Shows monsters killed against the count that appears on that floor's map. If the floor
        // has no map, the label keeps its previous text.
        NGCDBDefenseMap defenseMap = NGCDataMgr.Instance.DBDefenseMapDic.Get(floor);
        if(defenseMap != null) {
            m_KillCount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110004, new object[] { monsterCount, defenseMap.APPEAR_MONSTER_CNT });
        }
    }
    
    // ApplyGuildSymbol.
    private void ApplyGuildSymbol(int guildImageVersion) {
        // 길드 심볼 출력
        m_GuildSymbol.Show(guildImageVersion);
    }
    
    // SelectElement.
    public void SelectElement() {
        
    }
    
    // UnselectElement.
    public void UnselectElement() {
        
    }
    
    // OnElementClick.
    private void OnElementClick() {
        if(m_MsgObject != null) {
            // DontRequireReceiver avoids an error when the target has no handler.
            m_MsgObject.SendMessage("OnElementClick", this.charIdx, SendMessageOptions.DontRequireReceiver);
        }
    }
    
    private void OnVisit() {
        
        // Only other players' rows send a detail request; the player's own row does nothing.
        if(NGCCharacterMgr.Instance.ChaInfo.UID != rankingInfo.CharacterUID) {
            // UID에 의한 타 유저 정보 요청!
            NGCWCFWebFriendInfo friendInfo = new NGCWCFWebFriendInfo(rankingInfo.CharacterUID);
            NGCWCFWebMgr.Instance.Process(friendInfo, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL); // 넷 요청
        }
    }
    
    #endregion
}
