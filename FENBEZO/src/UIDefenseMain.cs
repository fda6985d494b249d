/*
 * Drives the defense-mode lobby panel. It shows the player's rank, percentile, best and current
 * floor, the next clear reward and a countdown to the defense schedule's end. It also builds the
 * list of other players' ranking rows. Rows can be made as prefabs kept in a dictionary keyed by
 * character index, or through the infinite scroll view fed from dataMgr, where NextScrollView
 * sends at most one list request per page number. Ranking rows report clicks back here through
 * SendMessage("OnElementClick"), which moves the single selection.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDefenseMain : MonoBehaviour {
    
    #region Define
    private const int MAX_LIST_COUNT = 7;
    #endregion
    
    #region Attributes
    public GameObject m_ElementPrefab;              // Element Prefab
    public GameObject m_Scroll;                     // Scroll View
    public GameObject m_Grid;                       // Grid
    public float m_ElementYPosition;                // 첫번째 Element 위치
    public float m_ElementHeight;                   // Element의 Height
    public Vector3 m_ElementScale = Vector3.one;    // Element 스케일 정보
    /// <summary>
    /// Last page number NextScrollView requested; 0 means none yet, so the first call with m_Page 1
    /// goes through. DisableMain resets both this and m_Page.
    /// </summary>
    private int m_OldPage = 0;                      // old Page
    
    /// <summary>
    /// Looked up once in Initialize; while it is null, Update leaves the notice label untouched.
    /// </summary>
    private DBSchedule m_dbSchedule;                // 디펜스 모드 스케줄
    
    /// <summary>
    /// Character index of the selected row; empty means nothing is selected.
    /// </summary>
    private string m_CurSelectIndex = string.Empty; // 현재 선택한 Element의 Index
    /// <summary>
    /// One row per character index; AddRanking ignores a key that is already present.
    /// </summary>
    private Dictionary<string, GameObject> m_dicRankingList = new Dictionary<string, GameObject>();
    
    #endregion
    
    #region UI Connect
    public UILabel m_Ranking;
    public UILabel m_RankingPercent;
    
    public UILabel m_BestFloor;
    public UILabel m_CurFloor;
    
    public UILabel m_ClearFloor;
    public UILabel m_ClearItemName;
    public UILabel m_ClearItemCount;
    
    public UILabel m_Notice;
    
    public UILabel m_EquipPoint;
    #endregion
    
    #region Component
    public UI_ItemInfo m_ItemInfo;
    public GameObject m_ClearNotice;
    public GameObject m_ClearReward;
    #endregion
    
    //-----------------------------------------------------------------------//
    // Infinite ScrollView
    //-----------------------------------------------------------------------//
    public UI_InfiniteScrollView m_scView;
    /// <summary>
    /// 1-based page sent with the list request; CreateScrollView treats a value of 1 or less as the
    /// first page and builds the view from scratch.
    /// </summary>
    private int m_Page = 1;
    public UIDataMgr<NGCWCFWebAPIDefenseRankingVo> dataMgr = new UIDataMgr<NGCWCFWebAPIDefenseRankingVo>();
    
    
    #region system methods
    
    private void Update() {
        if(m_dbSchedule != null) {
            // Remaining time from the app's base time to the schedule end, rewritten into the
            // notice every frame; it is negative once the end has passed.
            System.TimeSpan time = m_dbSchedule.DateEnd - ComNGCApp.root.BaseTime.DateTime;
            m_Notice.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211310008, new object [] { DefineNGCGamePlay.TO_TEXT_TIME(time) });
        }
    }
    #endregion
    
    #region public Unity API
    
    
    // Initialize.
    public void Initialize() {
        int ntxtID = 0;
        // Maps the configured weekly refresh day to its localized text ID; ntxtID stays 0 if no
        // case matches.
        switch(NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.refreshDayOfWeek) {
        case System.DayOfWeek.Sunday:
            ntxtID = (int)enTextID.IDS_TEXTID_210100062;
            break;
        case System.DayOfWeek.Monday:
            ntxtID = (int)enTextID.IDS_TEXTID_210100056;
            break;
        case System.DayOfWeek.Tuesday:
            ntxtID = (int)enTextID.IDS_TEXTID_210100057;
            break;
        case System.DayOfWeek.Wednesday:
            ntxtID = (int)enTextID.IDS_TEXTID_210100058;
            break;
        case System.DayOfWeek.Thursday:
            ntxtID = (int)enTextID.IDS_TEXTID_210100059;
            break;
        case System.DayOfWeek.Friday:
            ntxtID = (int)enTextID.IDS_TEXTID_210100060;
            break;
        case System.DayOfWeek.Saturday:
            ntxtID = (int)enTextID.IDS_TEXTID_210100061;
            break;
        }

        // The schedule is fetched only on the first Initialize, using a template that sets only
        // Schedule_Type together with DBScheduleComparer to find the defense entry.
        if(m_dbSchedule == null) {
            // 디펜스 모드 DB 세팅
            DBSchedule tmpDBSchedule = new DBSchedule();
            tmpDBSchedule.Schedule_Type = (int)DefineNGCGamePlay.SCHEDULE_TYPE.DEFENSE;
            m_dbSchedule = NGCDataMgr.Instance.DBNScheduleListB.Get(tmpDBSchedule, new DBScheduleComparer());
        }
    }
    
    // GatherRankingInfo.
    public void GatherRankingInfo() {
        // Web request for the current character's own defense ranking info.
        NGCWCFWebDefenseRankingInfo defenseRankingInfo = new NGCWCFWebDefenseRankingInfo(NGCCharacterMgr.Instance.ChaInfo.UID);
        NGCWCFWebMgr.Instance.Process(defenseRankingInfo, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.DEFENSE_RANKING_INFO); // 넷 요청
    }
    
    // GatherRankingList.
    public void GatherRankingList() {
        // Web request for ranking page m_Page of the list.
        NGCWCFWebDefenseRankingList defenseRankingList = new NGCWCFWebDefenseRankingList(NGCCharacterMgr.Instance.ChaInfo.UID, m_Page);
        NGCWCFWebMgr.Instance.Process(defenseRankingList, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.DEFENSE_RANKING_LIST); // 넷 요청
    }
    
    // AddRanking.
    public void AddRanking(string charIdx, NGCWCFWebAPIDefenseRankingVo rankingInfo) {
        // Does nothing if the prefab is missing or this character already has a row, so repeated
        // adds never duplicate rows.
        if(m_ElementPrefab != null && false == m_dicRankingList.ContainsKey(charIdx))  
        {
            // Element 생성
            GameObject element = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            
            // Grid의 child로 설정
            element.transform.parent = m_Grid.transform;
            // Scale is set again after parenting, because Unity keeps the world scale when the
            // parent changes, which alters the local scale.
            element.transform.localScale = m_ElementScale;
                
            // UIDefenseRankingElement 설정
            UIDefenseRankingElement rankingElement = element.GetComponent<UIDefenseRankingElement>();
            if(rankingElement != null) {
                rankingElement.charIdx = charIdx;
                // Lets the row's click reach OnElementClick on this object through SendMessage.
                rankingElement.msgObject = this.gameObject;
                rankingElement.rankingInfo = rankingInfo;
                rankingElement.Apply();
            }
            
            // UIScrollView와 UIDragScrollView 셋업
            UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
            // Hooks the row's drag handler to the list's scroll view so that dragging a row
            // scrolls the list.
            UIDragScrollView dragView = element.GetComponent<UIDragScrollView>();
            if(scrollView != null && dragView != null) {
                dragView.scrollView = scrollView;
            }
            
            // Dictionary에 추가
            m_dicRankingList.Add(charIdx, element);
        }
    }
    
    // RemoveRanking.
    public void RemoveRanking(string charIdx) {
        // Going through GetRanking makes an unknown key a no-op.
        GameObject element = GetRanking(charIdx);
        if(element != null) {
            m_dicRankingList.Remove(charIdx);
            Destroy(element);
        }
    }
    
    // GetRanking.
    public GameObject GetRanking(string charIdx) {
        // Returns null for an unknown character index.
        if(m_dicRankingList.ContainsKey(charIdx))
            return m_dicRankingList[charIdx];
            
        return null;
    }
    
    // ClearRanking.
    public void ClearRanking() {
        // Destroys every row object and then empties the map; Unity performs Destroy at the end of
        // the frame.
        foreach(KeyValuePair<string, GameObject> pair in m_dicRankingList) {
            Destroy(pair.Value);
        }
        m_dicRankingList.Clear();
    }
    
    // Adjust Element Position.
    public void AdjustElementPosition() {
        // Rows are stacked downward in dictionary enumeration order, and i advances only for live
        // rows, so destroyed entries leave no gap. For example, with a first Y of 0 and a height
        // of 80, the rows sit at 0, -80 and -160.
        int i = 0;
        // 각각의 Element 위치 조정
        foreach(KeyValuePair<string, GameObject> pair in m_dicRankingList) {
            if(pair.Value != null) {
                pair.Value.transform.localPosition = new Vector3(0f, m_ElementYPosition - m_ElementHeight * i, 0f);
                i++;
            }
        }
    }
    
    // Reset View Position.
    public void ResetViewPosition() {
        if(m_Scroll != null) {
            UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
            if(scrollView != null) {
                // 리셋 포지션.
                scrollView.ResetPosition();
            }
        }
    }
    
    // Select Ranking.
    private void SelectRanking(string selectIndex) {
        // Reselecting the current row, or naming a key with no row, changes nothing. The old row
        // is unselected only if it still exists.
        if(m_CurSelectIndex != selectIndex && m_dicRankingList.ContainsKey(selectIndex)) {
            if(!string.IsNullOrEmpty(m_CurSelectIndex) && m_dicRankingList.ContainsKey(m_CurSelectIndex)) {
                m_dicRankingList[m_CurSelectIndex].GetComponent<UIDefenseRankingElement>().UnselectElement();
            }
            m_dicRankingList[selectIndex].GetComponent<UIDefenseRankingElement>().SelectElement();
            m_CurSelectIndex = selectIndex;
        }
    }
    
    // Apply ChaInfo.
    public void ApplyChaInfo(NGCWCFWebAPIDefenseRankingInfoVo rankingInfo, int totalCount) {
        int lastFloor = rankingInfo.LastFloor;
        int tryFloor = rankingInfo.NextTryFloor;
        // The reward preview is for the floor after the highest cleared one, e.g. HighlyFloor 12
        // shows the reward for floor 13.
        int clearFloor = rankingInfo.HighlyFloor + 1;
        
        // Ranking
        ApplyRanking(rankingInfo.Ranking);
        
        // Ranking Percent
        ApplyRankingPercent(rankingInfo.Ranking, totalCount);
        
        // Best Floor
        ApplyBestFloor(lastFloor);
        
        // Cur Floor
        ApplyCurFloor(tryFloor);
        
        // Clear Item
        ApplyClearItem(clearFloor);
        
        // The stage description and required points are taken from the floor the player will try
        // next.
        ApplyStageDesc(tryFloor);
    }
    
    // Apply Ranking.
    private void ApplyRanking(int ranking) {
        // A rank of zero or below is shown as "-".
        if(ranking <= 0)
            m_Ranking.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110005, new object[] { "-" });
        else
            m_Ranking.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110005, new object[] { ranking });
    }
    
    // Apply Ranking Percent.
    private void ApplyRankingPercent(int ranking, int totalCount) {
        // Percent is rank / total * 100. A total of 0 or less gives 0, which shows "-". For
        // example, rank 30 of 200 gives 15 and displays "15".
        float percent = totalCount <= 0f ? 0f : (float)ranking / (float)totalCount * 100.0f;
        if(percent <= 0f)
            m_RankingPercent.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110006, new object[] { "-" });
        else
            m_RankingPercent.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110006, new object[] { string.Format("{0:F0}", percent) });
    }
    
    // Apply Best Floor.
    private void ApplyBestFloor(int bestFloor) {
        m_BestFloor.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110007, new object[] { bestFloor });
    }
    
    // Apply Cur Floor
    private void ApplyCurFloor(int curFloor) {
        m_CurFloor.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110009, new object[] { curFloor });
        
        // The same floor text is also written into the battle-ready window's defense label at
        // index 0.
        LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_DefenseLabels[0].text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110009, new object[] { curFloor });
    }
    
    // Apply Stage Desc.
    private void ApplyStageDesc(int curFloor) {
        // If the floor has no defense map, or the map is not found, none of the labels change.
        NGCDBDefenseMap defenseMap = NGCDataMgr.Instance.DBDefenseMapDic.Get(curFloor);
        
        if(defenseMap != null) {
            NGCMap map = NGCMapMgr.Instance.GetMap(defenseMap.MAP_ID);
            if(null != map) {
                
                #region 장착 총 포인트 수치 갱신
                // Label 3 shows the character's total point in green when it is at least the map's
                // MapDesTextID value, and in red otherwise; the [RRGGBB] prefix is NGUI color
                // markup.
                if(map.DBMap.MapDesTextID <= NGCCharacterMgr.Instance.GetTotalPoint()) {
                    LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_DefenseLabels[3].text = string.Format("[00FF00]{0}", NGCCharacterMgr.Instance.GetTotalPoint().ToString());
                }
                else {
                    LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_DefenseLabels[3].text = string.Format("[FF0000]{0}", NGCCharacterMgr.Instance.GetTotalPoint().ToString());
                }
                #endregion
                
                // The same MapDesTextID value is shown raw here, and it is also used as a text ID
                // for the localized description in label 2.
                m_EquipPoint.text = map.DBMap.MapDesTextID.ToString();
                LobbyMgr.root.UI_BattleMode.UI_CashBuff.m_BattleReady.m_DefenseLabels[2].text = SolriRel.FLLocalizeMgr.Instance.Find(map.DBMap.MapDesTextID);
            }
        }
    }
    
    // Apply Clear Item.
    public void ApplyClearItem(int clearFloor) {
        // A floor above the configured maxFloor shows the notice instead of the reward. For
        // example, with maxFloor 100, clearFloor 101 hides the reward panel.
        if(clearFloor <= NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxFloor) {
            m_ClearReward.SetActive(true);
            m_ClearNotice.SetActive(false);
            
            NGCDBDefenseMap defenseMap = NGCDataMgr.Instance.DBDefenseMapDic.Get(clearFloor);
            if(defenseMap != null) {
                NGCMap map = NGCMapMgr.Instance.GetMap(defenseMap.MAP_ID);
                if(map != null && map.DBMap != null) {
                    // Only the first item of the map's clear reward set is displayed.
                    DBRewardSet db_reward = NGCDataMgr.Instance.DBNRewardSetDic.Get(map.DBMap.ClearRewardSetID);
                    if(db_reward != null && db_reward.Items != null && db_reward.Items.Count > 0) {
                        m_ClearFloor.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110008, new object[] { clearFloor });
                        m_ClearItemName.text = DefineNGCGamePlay.GetItemName(db_reward.Items[0].Type, db_reward.Items[0].ItemID);
                        // Jewel and gold use grouped numbers, e.g. "x 1,000 ~ 2,000". A Max of 0
                        // or less shows only Min; other item types print plain numbers.
                        if(db_reward.Items[0].Type == (int)DefineNGCGamePlay.E_REWARD_TYPE.JEWEL || db_reward.Items[0].Type == (int)DefineNGCGamePlay.E_REWARD_TYPE.GOLD) {
                            if(db_reward.Items[0].Max > 0)
                                m_ClearItemCount.text = string.Format("x {0:n0} ~ {1:n0}", db_reward.Items[0].Min, db_reward.Items[0].Max);
                            else
                                m_ClearItemCount.text = string.Format("x {0:n0}", db_reward.Items[0].Min);
                        }
                        else {
                            if(db_reward.Items[0].Max > 0)
                                m_ClearItemCount.text = string.Format("x {0} ~ {1}", db_reward.Items[0].Min, db_reward.Items[0].Max);
                            else
                                m_ClearItemCount.text = string.Format("x {0}", db_reward.Items[0].Min);
                        }
                        
                        // Fills the item icon widget using the lobby's shared icon source.
                        if(m_ItemInfo != null)
                            m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon, (DefineNGCGamePlay.E_REWARD_TYPE)db_reward.Items[0].Type, db_reward.Items[0].ItemID, 0);
                    }
                }
            }
        }
        else {
            m_ClearReward.SetActive(false);
            m_ClearNotice.SetActive(true);
        }
    }
    
    // EnableMain.
    public void EnableMain() {
        this.gameObject.SetActive(true);
        m_Scroll.gameObject.SetActive(true);
    }
    
    // disableMain.
    public void DisableMain() {
        this.gameObject.SetActive(false);
        m_Scroll.gameObject.SetActive(false);
        
        // Resetting the selection and paging means the next opening starts at page 1, and
        // NextScrollView requests again because m_OldPage 0 differs from 1.
        m_CurSelectIndex = string.Empty;
        m_Page = 1;
        m_OldPage = 0;
    }
    
    private void GameStart() {
        // Reads the last and next floors from the game document and passes maxTowerHP for both of
        // the last two settings before starting the defense game.
        int lastFloor = NGCGameDocument.Instance.defenseRankingInfo.LastFloor;
        int nextFloor = NGCGameDocument.Instance.defenseRankingInfo.NextTryFloor;
        int maxDropHp = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxTowerHP;
        
        // Setting
        NGCInGameDefenseModeMgr.Instance.GameSetting(lastFloor, nextFloor, maxDropHp, maxDropHp);
        NGCInGameDefenseModeMgr.Instance.GameStart();
    }
    
    // OnBattleReady.
    private void OnBattleReady() {
        // Opens the cash-buff window for the next floor's map with GameStart as its callback. If
        // the floor has no map or the window is missing, nothing happens.
        int nextFloor = NGCGameDocument.Instance.defenseRankingInfo.NextTryFloor;
        NGCDBDefenseMap defenseMap = NGCDataMgr.Instance.DBDefenseMapDic.Get(nextFloor);
        if(defenseMap != null) {
            NGCMap map = NGCMapMgr.Instance.GetMap(defenseMap.MAP_ID);
            if(null != map && null != LobbyMgr.root.UI_BattleMode.UI_CashBuff) {
                LobbyMgr.root.UI_BattleMode.UI_CashBuff.openCashBuffWindow(GameStart, DefineNGCGamePlay.MAP_TYPE.DEFENSE, map);
            }
        }
    }
    
    // OnReward.
    private void OnReward() {
        // Opens the reward window in defense ranking mode.
        LobbyMgr.root.UI_Reward.Show(DBRanking.RANKING_MODE_TYPE.DEFENSE);
    }
    
    // OnElementClick.
    private void OnElementClick(string selectIndex) {
        // Reached through SendMessage from UIDefenseRankingElement, with the clicked row's
        // character index.
        SelectRanking(selectIndex);
    }
    #endregion
    
    
    //-----------------------------------------------------------------------//
    // Infinite ScrollView 로직
    //-----------------------------------------------------------------------//
    public void CreateScrollView() {
        // On the first page the infinite view is initialized with the item count and the fill and
        // next-page callbacks. On later pages only its maximum count is raised.
        if(m_scView && m_Page <= 1) {                                   // 스크롤 뷰가 있고 첫 페이지면
            m_scView.Init(dataMgr.Count(),  ChangeScrollViewItem, NextScrollView, true);   // 생성해서 시작
        }
        else {
            m_scView.SetMaxCount(dataMgr.Count());                      // 개수만 지정
        }
    }
    
    
    // 각 스크롤뷰 항목 셋팅
    public void ChangeScrollViewItem(UI_InfiniteScrollItem item) {
        UIDefenseRankingElement rankingElement = item.GetComponent<UIDefenseRankingElement>();
        // Items whose index is outside the loaded data are left as they are.
        if(rankingElement != null && dataMgr.ValidIndex(item.Index)) {
            NGCWCFWebAPIDefenseRankingVo rankingInfo = dataMgr.GetData(item.Index);
            rankingElement.charIdx = rankingInfo.CharacterUID;
            rankingElement.msgObject = this.gameObject;
            rankingElement.rankingInfo = rankingInfo;
            rankingElement.Apply();
        }
    }
    
    // 다음 페이지 들고 오기
    public void NextScrollView() {
        // Stops repeated requests for the same page while the view keeps reporting the end of the
        // list.
        if(m_Page != m_OldPage) {                                                       // 이전 페이지와 같지 않을 경우에만.
            // Disabling the NGUI SpringPanel halts any spring motion on the scroll panel before
            // the new page is requested.
            SpringPanel springPanel = m_Scroll.GetComponent<SpringPanel>();             // 스프링 관련 비활성
            if(springPanel != null) {
                springPanel.enabled = false;
            }
            GatherRankingList();                                                        // 정보 조회
            m_OldPage = m_Page;
        }
    }
    
    // 페이지 갱신
    public void NextPage() {
        // Only advances the counter; the next NextScrollView call sends the request for this new
        // page.
        m_Page++;
    }
}
