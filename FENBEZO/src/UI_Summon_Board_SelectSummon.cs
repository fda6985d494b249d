/*
 * Runs a screen where the player picks summon items to summon by selection, and keeps three lists
 * in step: the chosen items, the total materials they need, and a working copy of owned materials
 * reduced by what the choices have reserved. Show fills the working copy from the inventory;
 * AddSelectItem and DelectSelectItem move counts between the two material lists and call updateUI,
 * which recomputes the button state, gold total, labels and the material grid. BN_Summon sends the
 * selection to the server unless an item has expired, and ShowResult sorts the returned items,
 * plays an effect and reveals the result panel once the effect's time has passed. Close empties
 * all three lists, so the next Show starts again from the inventory. The two comparers at the end
 * order materials and results.
 */
using UnityEngine;

using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 용병 선택뽑기에 대한 메인 스크립트이다.
/// 용병선택 시 주용병은 선택하지 못하게 한다.
/// </summary>
public class UI_Summon_Board_SelectSummon : MonoBehaviour
{
    // 선택한 뽑기 머신의 골드
    private long m_nSelectSummonGold;
    // 보유 인벤 카운트
    public UILabel m_laInvenCount;
    // 뽑기 필요 골드
    public UILabel m_laNeedGold;
    // 선택 수량
    public UILabel m_laSelectCount;

    // 보유 수량 프리팹
    public UILabel m_prefabtMatHaveCount;
    // 보유 수량 배열
    public List<UILabel> m_listMatHaveCount;
    // 재료 아이템 UI 들
    public List<UI_ItemInfo> m_listMaterialItemInfo;
    // 아이템 슬롯 배경
    public List<GameObject> m_listItemSlotBG;

    // 뽑기 버튼
    public UIButton m_bnSummon;

    // 용병 합성에 필요한 재료들
    public GameObject m_objNotEnoughMaterial;
    // 용병 합성에 부족한 재료들 아이템 슬롯
    public UI_ItemInfo[] m_uiNotEnoughMaterial;
    /// <summary>
    /// Name and count labels share the index nNeedIndex with m_uiNotEnoughMaterial in
    /// ShowNotEnoughMaterial, so each index used there must exist in all three arrays.
    /// </summary>
    public UILabel[] m_laNotEnoughMaterial_Name;
    public UILabel[] m_laNotEnoughMaterial_Count;

    // 용병합성 결과 UI
    public UI_ItemInfo[] m_itemResult;
    /// <summary>
    /// Shown by OnResult after the effect delay and hidden again by BN_CloseShowResult.
    /// </summary>
    public GameObject m_objResult;

    // 스크롤 뷰
    public UIScrollView m_View;

    // 보유 재료 정보
    private List<NGCItemStuff> m_listInvenMaterialItem = new List<NGCItemStuff>();
    // 선택한 용병(주용병이 아닌)
    private List<NGCItemSummon> m_listSelectItem = new List<NGCItemSummon>();
    // 선택한 용병에 필요한 재료들
    private List<NGCItemStuff> m_listMaterial = new List<NGCItemStuff>();

    /// <summary>
    /// Generator's return value becomes the delay, in seconds, passed to Invoke in ShowResult.
    /// </summary>
    public UIEffectGenerator m_UIEffectGenerator;

    /// <summary>
    /// Set once when the component instance is created; every later inventory read in this class
    /// goes through this reference.
    /// </summary>
    private NGCChaInventory m_chaInven = NGCCharacterMgr.Instance.ChaInven;

    /// <summary>
    /// Sum of SummonCost over the selected items, rebuilt by updateLabel on every updateUI; Show
    /// sets it to 0 first.
    /// </summary>
    public long SelectSummonGold
    {
        get { return m_nSelectSummonGold; }
    }

    public int SelectItemCount
    {
        get { return m_listSelectItem.Count; }
    }

    /// <summary>
    /// 아이템 추가하는 함수이다.
    /// </summary>
    public void addItem()
    {
        // Ceiling division with four materials per row: 5 materials give (5+3)/4 = 2 rows, 4 give
        // 1, 0 give 0.
        int nLine = (m_listMaterial.Count + 3) / 4;
        while (nLine > m_listItemSlotBG.Count)
        {
            // Rows are cloned from the first background, so the list must hold at least one entry
            // from the start; rows are only ever added here and hidden later, never destroyed.
            GameObject obj = Instantiate(m_listItemSlotBG[0]) as GameObject;
            obj.transform.parent = m_listItemSlotBG[0].transform.parent;
            obj.transform.localScale = Vector3.one;

            // Each new row sits 135 units below the previous: the clone at index 1 goes to y = 173
            // - 135 = 38, index 2 to -97.
            obj.transform.localPosition = new Vector3(0, 173 - m_listItemSlotBG.Count * 135);
            m_listItemSlotBG.Add(obj);
        }
        // 보유개수 추가
        while (m_listMatHaveCount.Count < m_listMaterial.Count)
        {
            // Labels fill a four-column grid: column count % 4 at x = -158 + 100 * column, row
            // count / 4 at y = 68 - 135 * row, so the fifth label (count 4) lands at (-158, -67).
            UILabel item = Instantiate(m_prefabtMatHaveCount) as UILabel;
            item.transform.parent = m_prefabtMatHaveCount.transform.parent;
            item.transform.localScale = new Vector3(0.8f, 0.8f);
            item.transform.localPosition = new Vector3(-158 + m_listMatHaveCount.Count % 4 * 100
                , 68 - m_listMatHaveCount.Count / 4 * 135);

            // Inactive children are included, and the first UI_ItemInfo is appended so
            // m_listMaterialItemInfo stays index-aligned with m_listMatHaveCount, which
            // updateMaterialUI relies on.
            UI_ItemInfo[] info = item.GetComponentsInChildren<UI_ItemInfo>
                (true);

            m_listMaterialItemInfo.Add(info[0]);
            m_listMatHaveCount.Add(item);
        }
    }

    /// <summary>
    /// 해당 재료 아이템을 찾는 함수이다.
    /// </summary>
    /// <param name="nID">아이템 iD</param>
    public NGCItemStuff FindMaterialItem_ID(int nID)
    {
        // Searches the working copy rather than the live inventory, so the count returned already
        // has the selected items' needs subtracted; null means no entry, including one removed on
        // reaching zero.
        for (int i = 0; i < m_listInvenMaterialItem.Count; ++i)
        {
            if (m_listInvenMaterialItem[i].ID == nID)
            {
                return m_listInvenMaterialItem[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 뽑기 버튼을 누른 경우이다.
    /// </summary>
    public void BN_Summon()
    {
        bool bExpier = false;
        for (int i = 0; i < m_listSelectItem.Count; ++i)
        {
            // Remaining time is ExpireTime minus the app's base time; zero or negative seconds
            // counts as expired, and one expired item blocks the whole request.
            if ((m_listSelectItem[i].ExpireTime
                - ComNGCApp.root.BaseTime.DateTime).TotalSeconds <= 0)
            {
                bExpier = true;
                break;
            }
        }
        if (bExpier)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summons_Popup_Sell_AlreadyTimeOver
                   , BSModalDlgMgr.TYPE.OK,
                   null
                   , null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }
        // Every selected item goes out in a single array under the select-summon protocol ID.
        NGCWCFWebMgr.Instance.Process
            (new NGCWCFWebSummons_Reward(m_listSelectItem.ToArray()),
            DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_SELECT_SUMMON);
    }

    /// <summary>
    /// RHand 패킷받은 후에 보여주기 함수이다.
    /// </summary>
    public void Show()
    {
        // 재료 아이템 리스트 갱신
        NGCItem[] item = m_chaInven.GetAllItems();

        // Only STONE_PIECE and GEM items count as materials; add_MaterialItem_Inven merges entries
        // with the same ID by adding their counts.
        for (int i = 0; i < item.Length; ++i)
        {
            if (item[i].ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE
                || item[i].ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM)
            {
                add_MaterialItem_Inven(item[i].ID, item[i].TakeCount);
            }
        }

        m_nSelectSummonGold = 0;
        updateUI();

        m_View.gameObject.SetActive(true);
        m_View.ResetPosition();

        gameObject.SetActive(true);
    }

	/// <summary>
    /// 뽑기 결과 보여주기 함수이다.
    /// </summary>
    public void ShowResult(NGCItem[] itemResults)
    {
        // Array.Sort reorders the caller's array in place; result slots beyond the number of items
        // are hidden, and items beyond the number of slots are not shown.
        Array.Sort(itemResults, new NGCCompare_SelectSummon_Result());
        for (int i = 0; i < m_itemResult.Length; ++i)
        {
            if(itemResults.Length > i)
            {
                m_itemResult[i].SetItemData(LobbyMgr.root.preUIICon, itemResults[i],
                                                                   0, null);
                m_itemResult[i].gameObject.SetActive(true);
            }
            else
            {
                m_itemResult[i].gameObject.SetActive(false);
            }
        }
        float nTime = PlayEffect();
        // Invoke looks the method up by its name string, so renaming OnResult stops the panel from
        // appearing without a compile error.
        Invoke("OnResult", nTime);
    }

    /// <summary>
    /// 뽑기 결과 보여주기 함수이다.
    /// </summary>
    public float PlayEffect()
    {
        // 플레이 타임 리턴하게
        return m_UIEffectGenerator.Generator();
    }

    /// <summary>
    /// 뽑기 결과 보여주기 함수이다.
    /// </summary>
    public void OnResult()
    {
        m_objResult.SetActive(true);
    }

    /// <summary>
    /// 뽑기 결과 닫기 버튼 함수이다.
    /// </summary>
    public void BN_CloseShowResult()
    {
        m_objResult.SetActive(false);
        // Closes the selection screen first, then re-opens the player's own summon board so it is
        // rebuilt.
        LobbyMgr.root.UI_Summon_Board.BN_SelectSummonClose();
        // 다시 용병뽑기 판 초기화
        LobbyMgr.root.UI_Summon_Board.BN_MySummon();
    }

    /// <summary>
    /// 슬롯 수량이 부족한지 체크하는 함수이다.
    /// true : 있음.
    /// false : 없음.
    /// </summary>
    public bool CheckInvenCount()
    {
        // Free slots minus the current selection minus one more: 30 open, 25 taken and 4 selected
        // gives 0, so true; with 5 selected it gives -1, so false. True thus means room for at
        // least one further item.
        int nHaveCount = m_chaInven.OpenSlotCount - m_chaInven.TakeSlotCount
            - m_listSelectItem.Count - 1;

        if (nHaveCount < 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 부족한 재료를 보여주는 함수이다.
    /// </summary>
    public void ShowNotEnoughMaterial(NGCItemSummon item)
    {
        // Only name labels are hidden; count labels and icons are overwritten for the indexes used
        // below.
        for (int i = 0; i < m_laNotEnoughMaterial_Name.Length; ++i)
        {
            m_laNotEnoughMaterial_Name[i].gameObject.SetActive(false);
        }

        int nNeedIndex = 0;
        for (int i = 0; i < item.ResList.Length; ++i)
        {
            // ResList and ResCntList are read as parallel arrays; an entry with a zero ID or zero
            // count is skipped.
            if (item.ResList[i] == 0 ||
                item.ResCntList[i] == 0)
            {   // 재료가 없으면 안한다.
                continue;
            }

            // Created with amount 0, so the shortfall stays 0 when the owned count already covers
            // the need.
            NGCItemStuff stuff = NGCItem.CreateStuff(new NGCWCFWebItemEtcVo() {
                ID = item.ResList[i], Amount = 0 });

            NGCItemStuff stuffMaterial 
                = FindMaterialItem_ID(item.ResList[i]);

            // Compared against the working copy: needing 5 while 3 remain gives a shortfall of 2;
            // no entry at all gives the full 5.
            if (stuffMaterial == null)
            {
                // 하나도 없으면 몽땅 부족한 거임.
                stuff.SetTakeCount(item.ResCntList[i]);
            }
            else if (stuffMaterial.TakeCount < item.ResCntList[i])
            {
                // 보유한 수량보다 필요한 수량이 많으면.
                stuff.SetTakeCount(item.ResCntList[i] - stuffMaterial.TakeCount);
            }
            // Only materials with a real shortfall take a row, packed from index 0.
            if (stuff.TakeCount > 0)
            {
                m_laNotEnoughMaterial_Name[nNeedIndex].gameObject.SetActive(true);
                m_laNotEnoughMaterial_Name[nNeedIndex].text = stuff.Name;
                m_laNotEnoughMaterial_Count[nNeedIndex].text
                    = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Summons_Material_Storage
                    , stuff.TakeCount.ToString());

                m_uiNotEnoughMaterial[nNeedIndex].SetItemData(LobbyMgr.root.preUIICon,
                 stuff, stuff.TakeCount,
                                                                   null);

                nNeedIndex++;
            }
        }
        // The panel opens even if no shortfall row was filled.
        m_objNotEnoughMaterial.SetActive(true);
    }

    public void BN_Close_EnoughMaterial()
    {
        m_objNotEnoughMaterial.SetActive(false);
    }
    /// <summary>
    /// 선택 용병 추가 함수이다.
    /// </summary>
    public void AddSelectItem(NGCItemSummon item)
    {
        // Neither Select_Summon_Max nor duplicates are checked in this method.
        m_listSelectItem.Add(item);

        // 필요한 재료 추가
        for (int i = 0; i < item.ResList.Length; ++i)
        {
            if (item.ResList[i] == 0 ||
                item.ResCntList[i] == 0)
            {   // 재료가 없으면 안한다.
                continue;
            }

            // The needed total rises and the working copy falls by the same count; owning 3 and
            // needing 5 makes 3 - 5 < 1, which removes the working entry.
            add_MaterialItem_NeedList(item.ResList[i],
                item.ResCntList[i]);


            add_MaterialItem_Inven(item.ResList[i],
                -item.ResCntList[i]);
        }

        // Sorted after additions only; removals keep the existing order.
        m_listMaterial.Sort(new NGCCompare_SelectSummon_Material());
        updateUI();
    }

    /// <summary>
    /// 선택 용병 제거 함수이다.
    /// </summary>
    public void DelectSelectItem(NGCItemSummon item)
    {
        // Matches by ItemUID and removes only the first match.
        for (int i = 0; i < m_listSelectItem.Count; ++i)
        {
            // 찾으면 바로 쓴다.
            if (m_listSelectItem[i].ItemUID == item.ItemUID)
            {
                m_listSelectItem.RemoveAt(i);
                break;
            }
        }

        // 필요한 재료 추가
        for (int i = 0; i < item.ResList.Length; ++i)
        {
            if (item.ResList[i] == 0 ||
                item.ResCntList[i] == 0)
            {   // 재료가 없으면 안한다.
                continue;
            }

            // Undoes AddSelectItem for this item: the need shrinks and the working copy grows by
            // the same count.
            add_MaterialItem_NeedList(item.ResList[i],
                -item.ResCntList[i]);

            add_MaterialItem_Inven(item.ResList[i],
                item.ResCntList[i]);
        }

        updateUI();
    }


    /// <summary>
    /// 필요한 재료 추가 함수이다.
    /// </summary>
    private void add_MaterialItem_NeedList(int nID, int nCount)
    {
        // Merges by ID; an entry whose count would fall below 1 is removed instead, so 4 plus -4
        // drops it. With no entry, a new one is created with nCount as its amount.
        bool bCheck = false;
        for (int i = 0; i < m_listMaterial.Count; ++i)
        {
            if (m_listMaterial[i].ID == nID)
            {
                if (m_listMaterial[i].TakeCount + nCount < 1)
                {
                    m_listMaterial.RemoveAt(i);
                    return;
                }
                bCheck = true;
                m_listMaterial[i].AddTakeCont(nCount);
                break;
            }
        }
        if (bCheck == false)
        {
            NGCWCFWebItemEtcVo etc = new NGCWCFWebItemEtcVo();
            etc.ID = nID;
            etc.Amount = nCount;
            NGCItemStuff item = NGCItem.CreateStuff(etc);
            m_listMaterial.Add(item);
        }
    }

    /// <summary>
    /// 재료 인벤 추가 함수이다.
    /// </summary>
    private void add_MaterialItem_Inven(int nID, int nCount)
    {
        // Same merge-or-remove rule as add_MaterialItem_NeedList, applied to the working copy of
        // owned materials.
        bool bCheck = false;
        for (int i = 0; i < m_listInvenMaterialItem.Count; ++i)
        {
            if (m_listInvenMaterialItem[i].ID == nID)
            {
                if (m_listInvenMaterialItem[i].TakeCount + nCount < 1)
                {
                    m_listInvenMaterialItem.RemoveAt(i);
                    return;
                }
                bCheck = true;
                m_listInvenMaterialItem[i].AddTakeCont(nCount);
                break;
            }
        }
        if (bCheck == false)
        {
            NGCWCFWebItemEtcVo etc = new NGCWCFWebItemEtcVo();
            etc.ID = nID;
            etc.Amount = nCount;
            NGCItemStuff item = NGCItem.CreateStuff(etc);
            m_listInvenMaterialItem.Add(item);
        }
    }

    /// <summary>
    /// 선택 용병 UI 갱신 함수이다.
    /// </summary>
    private void updateUI()
    {
        // The summon button is usable only while at least one item is selected.
        m_bnSummon.isEnabled = m_listSelectItem.Count > 0 ? true : false;

        updateMaterialUI();
        updateLabel();        
    }

    private void updateLabel()
    {
        // Shows slots that will be taken, meaning current items plus the selection, over open
        // slots.
        m_laInvenCount.text = string.Format("{0}/{1}", m_listSelectItem.Count
            + m_chaInven.TakeSlotCount, m_chaInven.OpenSlotCount);
        // 골드 
        m_nSelectSummonGold = 0;
        for (int i = 0; i < m_listSelectItem.Count; ++i)
        {
            m_nSelectSummonGold += m_listSelectItem[i].SummonCost;
        }
        DefineNGCGamePlay.ShowWealth(m_laNeedGold, m_nSelectSummonGold);

        // Localized text filled with the selected count and the configured maximum.
        m_laSelectCount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Summons_SelectChoice_Count, 
            m_listSelectItem.Count.ToString(),
            NGCDataMgr.Instance.DataVar.lobbyInfo.Select_Summon_Max.ToString());
    }

    private void updateMaterialUI()
    {
        // Makes sure enough rows and labels exist before they are filled.
        addItem();

        for (int i = 0; i < m_listMatHaveCount.Count; ++i)
        {
            if (m_listMaterial.Count != 0 &&
                i < m_listMaterial.Count)
            {
                // The icon shows the required total, while the label below reads the live
                // inventory, not the working copy, so reservations do not change it.
                m_listMaterialItemInfo[i].SetItemData(
                    LobbyMgr.root.preUIICon, m_listMaterial[i],
                    m_listMaterial[i].TakeCount);

                NGCItemStuff stuff
                    = m_chaInven.FindItem_ID(m_listMaterial[i].ID) as NGCItemStuff;

                if (stuff == null)
                {
                    // A material missing from the inventory shows as 0.
                    m_listMatHaveCount[i].text = "0";
                }
                else
                {
                    m_listMatHaveCount[i].text = stuff.TakeCount.ToString();
                }
                m_listMatHaveCount[i].gameObject.SetActive(true);
            }
            else
            {
                m_listMatHaveCount[i].gameObject.SetActive(false);
            }
        }

        // Same ceiling as addItem: only rows holding at least one material stay visible.
        int nLine = (m_listMaterial.Count + 3) / 4;

        for (int i = 0; i < m_listItemSlotBG.Count; ++i)
        {
            if (i < nLine)
            {
                m_listItemSlotBG[i].SetActive(true);
            }
            else
            {
                m_listItemSlotBG[i].SetActive(false);
            }
        }

        m_View.ResetPosition();
    }

    /// <summary>
    /// Clearing the lists matters: Show adds inventory counts onto the working copy, so without
    /// this the counts would be added twice on the next open.
    /// </summary>
    public void Close()
    {
        m_View.gameObject.SetActive(false);
        gameObject.SetActive(false);
        m_listInvenMaterialItem.Clear();
        m_listSelectItem.Clear();
        m_listMaterial.Clear();
    }
}

/// <summary>
/// 재료 정렬후의 순서 정렬 클래스이다.
/// </summary>
public class NGCCompare_SelectSummon_Material : IComparer<NGCItemStuff>
{
    /// <summary>
    /// 생성자이다.
    /// </summary>
    public NGCCompare_SelectSummon_Material()
    {}

    /// <summary>
    /// 정렬함수.
    /// 영웅급이 제일 앞에 오도록 한다.
    /// 같은 영웅급일 경우 ID가 높은 순.
    /// </summary>
    /// <param name="x">아이템 슬롯 x</param>
    /// <param name="y">아이템 슬롯 y</param>
    public int Compare(NGCItemStuff x, NGCItemStuff y)
    {
        // Higher star grade first, then higher ID: with equal stars, IDs 7 and 3 sort as 7, 3.
        if (x.StarGrade > y.StarGrade) return -1;
        else if (x.StarGrade < y.StarGrade) return 1;
        else
        {
            if (x.ID > y.ID)
            {
                return -1;
            }
            else if (x.ID < y.ID)
            {
                return 1;
            }
            else
            {
                    return 0;
            }
        }
    }
}
/// <summary>
/// 뽑기결과 정렬 클래스.
/// </summary>
public class NGCCompare_SelectSummon_Result : IComparer<NGCItem>
{
    /// <summary>
    /// 생성자이다.
    /// </summary>
    public NGCCompare_SelectSummon_Result()
    {
    }

    /// <summary>
    /// 정렬함수.
    /// 영웅급이 제일 앞에 오도록 한다.
    /// 같은 영웅급일 경우 등급이 높은 순.
    /// 만약 같으면 ID가 작은 순.
    /// </summary>
    /// <param name="x">아이템 슬롯 x</param>
    /// <param name="y">아이템 슬롯 y</param>
    public int Compare(NGCItem x, NGCItem y)
    {
        // Higher star grade first, then higher Grade, then lower ID; an equal star grade and Grade
        // with IDs 3 and 7 sort as 3, 7.
        if (x.StarGrade > y.StarGrade) return -1;
        else if (x.StarGrade < y.StarGrade) return 1;
        else
        {
            if (x.Grade > y.Grade)
            {
                return -1;
            }
            else if (x.Grade < y.Grade)
            {
                return 1;
            }
            else
            {
                if (x.ID < y.ID)
                {
                    return -1;
                }
                else if (x.ID > y.ID)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
