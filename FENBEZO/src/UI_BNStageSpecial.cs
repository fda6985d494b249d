/// <summary>
/// A clickable button for one special map. Show fills the icon, key cost and localized name from
/// the map and activates the button. A click on an open map asks the owning UI_SpecialMode to
/// confirm entry when the character has enough special keys, and reports a shortage otherwise. On
/// confirmation, CheckInventory sorts the map's drop rewards into weapons and summon scrolls and
/// checks the matching inventories for low space. Then either the inventory-check popup is shown
/// with Enter as its continuation, or Enter runs at once and sends the special map entry request.
/// SetSpecialLobby and Show must both run before any click.
/// </summary>
public class UI_BNStageSpecial : UnityEngine.MonoBehaviour {
    public UILabel labelNeedKeyCnt;
    public UILabel labelMapName;
    public UISprite spStageIcon;
    public UISprite spSpecialKey;

    /// <summary>
    /// Owner that shows the confirm and shortage dialogs and moves the cursor; it stays null until
    /// SetSpecialLobby is called.
    /// </summary>
    UI_SpecialMode specialLobby;
    NGCSpecialMap m_map;

    public NGCSpecialMap MapData
    {
        get { return m_map; }
    }

    public void SetSpecialLobby(UI_SpecialMode callBackRoot)
    {
        specialLobby = callBackRoot;
    }

    public void Show(NGCSpecialMap map)
    {
        m_map = map;

        // The key sprite is visible only for open maps.
        spSpecialKey.gameObject.SetActive(m_map.IsOpen);
        spStageIcon.spriteName = map.MapResID;
        labelNeedKeyCnt.text = map.UseKeyNumber.ToString();
        labelMapName.text = SolriRel.FLLocalizeMgr.Instance.Find(map.MapNameTextID);
        gameObject.SetActive(true);
    }

    public void BN_Click()
    {
        // Clicks on a closed map are ignored without any dialog.
        if (!m_map.IsOpen)
            return;

        if (NGCCharacterMgr.Instance.enoughSpecialKey(m_map.UseKeyNumber))
        {
            // CheckInventory is handed over as the dialog's OK callback, so the inventory check
            // runs only after the user confirms.
            specialLobby.EnterItem(this, CheckInventory);

            //	튜토리얼
            if(TutorialMgr.Instance.IsMatchPlayingTutorialID( (int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_SPECIAL )) {
                TutorialMgr.Instance.recvEvent( (int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_SPECIAL, 0 );
            }
        }
        else
            specialLobby.ShortageSpecialKey();
    }

    public void BN_Select()
    {
        specialLobby.SelectedItem(this);
    }

    void CheckInventory()
    {
        DBRewardSetItem[] rewardSet = null;
        // rewardSet is filled by the out parameter, and the loop below reads its Length without a
        // null check.
        m_map.GetDropRewardSet(out rewardSet);

        bool isWeapon = false;
        bool isSummonScroll = false;

        for (int i = 0; i < rewardSet.Length; i++)
        {
            string iconString = string.Empty;
            DefineNGCGamePlay.ITEM_TYPE itemType = global::DefineNGCGamePlay.ITEM_TYPE.ETC;
            int grade, rare;
            grade = rare = -1;

            LinkItemIDToDBData.GetIconInfo(rewardSet[i].ItemID, (DefineNGCGamePlay.E_REWARD_TYPE)rewardSet[i].Type, out itemType, out iconString, out grade, out rare);

            // Only rewards of Type 2 are sorted: summon scrolls set isSummonScroll, and any other
            // item type sets isWeapon.
            if (rewardSet[i].Type == 2)
            {
                NGCItem rwItem = NGCItem.CreateItemFromTable(rewardSet[i].ItemID);

                if (rwItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
                    isSummonScroll = true;
                else
                    isWeapon = true;
            }
        }

        // 무기 인벤이 위험
        if (isWeapon && NGCCharacterMgr.Instance.ChaInven.OpenSlotCount - NGCCharacterMgr.Instance.ChaInven.TakeSlotCount <= NGCDataMgr.Instance.DataVar.dataMap.invenSpaceCount)
        {
            // If checkInven is null, nothing is shown and no entry request is sent.
            if (LobbyMgr.root.UI_BattleMode.checkInven != null)
                LobbyMgr.root.UI_BattleMode.checkInven.Show(Enter);
        }
        else if (isSummonScroll && NGCCharacterMgr.Instance.ChaInvenSummon.OpenSlotCount - NGCCharacterMgr.Instance.ChaInvenSummon.TakeSlotCount <= NGCDataMgr.Instance.DataVar.dataMap.invenSpaceCount)
        {
            if (LobbyMgr.root.UI_BattleMode.checkInven != null)
                LobbyMgr.root.UI_BattleMode.checkInven.Show(Enter);
        }
        else
        {
            if ((isWeapon && isSummonScroll) &&
                (NGCCharacterMgr.Instance.ChaInven.OpenSlotCount - NGCCharacterMgr.Instance.ChaInven.TakeSlotCount <= NGCDataMgr.Instance.DataVar.dataMap.invenSpaceCount ||
                NGCCharacterMgr.Instance.ChaInvenSummon.OpenSlotCount - NGCCharacterMgr.Instance.ChaInvenSummon.TakeSlotCount <= NGCDataMgr.Instance.DataVar.dataMap.invenSpaceCount)
                )
            {
                if (LobbyMgr.root.UI_BattleMode.checkInven != null)
                    LobbyMgr.root.UI_BattleMode.checkInven.Show(Enter);
            }
            else
            {
                // Reached when no flagged inventory is low, so entry goes ahead without the popup.
                Enter();
            }
        }
    }

    public void Enter()
    {
        // PlayMode is set before the null and open checks, so it changes even when no request is
        // sent.
        NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.SPECIAL;

        if (m_map == null)
            return;

        if (!m_map.IsOpen)
            return;

        // The selected map ID is stored in NGCMapMgr before the entry request is sent.
        NGCMapMgr.Instance.SelMapID = m_map.DBMap.ID;
        int itemID_ = 1;    //    스페셜 상점 인덱스로 1번에 리스트 가져오기 위해 넣음
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapSpecialEntry(itemID_), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SPECIAL);

        // This is the tutorial's confirm step, advanced once the entry request has been sent.
        if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_SPECIAL_CONFIRM))
        {
            TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_SPECIAL_CONFIRM, 0);
        }
    }
    /// <summary>
    /// Sends the same request as Enter, but without setting PlayMode or checking that m_map is
    /// non-null and open.
    /// </summary>
    void ProcessMapEntry()
    {
        NGCMapMgr.Instance.SelMapID = m_map.DBMap.ID;
        int itemID_ = 1;    //    스페셜 상점 인덱스로 1번에 리스트 가져오기 위해 넣음
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapSpecialEntry(itemID_), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SPECIAL);
    }
}
