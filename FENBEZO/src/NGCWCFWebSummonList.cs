/*
 * Fetches summon items and either rebuilds or updates the character's summon inventory, turning
 * each reply string into an item through NGCItem.CreateItem. With IsAllSummon true, the default,
 * the whole inventory is recreated using the reply's slot count. With false, every non-private
 * summon is deleted and the reply's items are inserted. Any open trust or cooperation view is then
 * shown again with its fresh item, or closed with a time-over dialog if its UID is gone. Both
 * paths first close an active summon selection screen and end by showing the player's own summons.
 */
using System.Collections.Generic;
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebResultSummonList {
    public NGCWCFWebResultSummonList() {
    }

    public int ErrorCode { get; set; }
    public int MaxSummonItemSlotCount { get; set; }
    public string[] Items { get; set; }
}

public class NGCWCFWebSummonList : FLWCFWeb {
    bool m_IsAllSummon;

    public NGCWCFWebSummonList(bool isAllSummon = true) {
        m_IsAllSummon = isAllSummon;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form) {
        form.Add("IsAllSummon", m_IsAllSummon);
        return true;
    }

    protected override void OnSuccess(string resultText) {
        NGCWCFWebResultSummonList wcfResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultSummonList>.GetData(resultText, ref wcfResult)) {
            if (wcfResult.ErrorCode == 0) {
                List<NGCItemSummon> itemList = new List<NGCItemSummon>();
                for (int i = 0; i < wcfResult.Items.Length; i++) {
                    // An item that is not an NGCItemSummon becomes null through the as cast and is
                    // still added to the list.
                    NGCItemSummon item = NGCItem.CreateItem(wcfResult.Items[i]) as NGCItemSummon;
                    itemList.Add(item);
                }

                NGCChaInventorySummon chaInventorySummon = NGCCharacterMgr.Instance.ChaInvenSummon;

                // 문의 사항 목록 화면 활성화 시 소환 리스트 초기화 시 목록 화면 닫기
                if (LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.gameObject.activeInHierarchy) {
                    LobbyMgr.root.UI_Summon_Board.BN_SelectSummonClose();
                }

                if (m_IsAllSummon) {
                    // 인벤토리 신규 생성
                    chaInventorySummon.CreateInventory(itemList.ToArray(), wcfResult.MaxSummonItemSlotCount);
                }
                else {
                    // On the partial path, private summons survive. All other types are deleted
                    // and then supplied again by the reply, so a non-private summon missing from
                    // the reply drops out.
                    NGCItemSummon[] items = chaInventorySummon.GetAllItems();

                    if (items != null) {
                        for (int i = 0; i < items.Length; i++) {
                            if (items[i].SUMMON_TYPE != DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE) {
                                NGCCharacterMgr.Instance.DeleteItem(items[i]);
                            }
                        }
                    }


                    // 인벤토리 추가 or 업데이트
                    for (int i = 0; i < itemList.Count; i++) {
                        chaInventorySummon.InsertItem(itemList[i]);
                    }

                    // Open views hold an item that is looked up again by UID in the updated
                    // inventory. The view is either rebound to the fresh item or, when the UID is
                    // gone, closed after the time-over dialog.
                    if (LobbyMgr.root.UI_Summon_Board.UI_Trust.Item != null) {
                        NGCItemSummon item = chaInventorySummon.FindItem_UID(LobbyMgr.root.UI_Summon_Board.UI_Trust.Item.ItemUID);

                        if (item == null) {
                            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summons_Popup_Done_AlreadyTimeOver, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                            LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
                        }
                        else {
                            LobbyMgr.root.UI_Summon_Board.UI_Trust.Show(item);
                        }
                    }

                    if (LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Item != null) {
                        NGCItemSummon item = chaInventorySummon.FindItem_UID(LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Item.ItemUID);

                        if (item == null) {
                            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summons_Popup_Done_AlreadyTimeOver, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                            LobbyMgr.root.UI_Summon_Board.UI_Cooperation.BN_Close();
                        }
                        else {
                            LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Show(item);
                        }
                    }
                }

                LobbyMgr.root.UI_Summon_Board.BN_MySummon();
            }
            else {
                NGCErrorCodeMgr.Instance.Process(wcfResult.ErrorCode, this);
            }
        }
        else {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
        }
    }

    protected override void OnFail(string err) {
    }
}
