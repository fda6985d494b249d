/*
 * Runs the enchant popup for weapons and armor. Show looks up the enchant table row for the item's
 * type, star grade, grade and current enchant level, then keeps both the item and the row in
 * fields. It then fills either the weapon or the armor panel; both panels end by calling
 * SetEnchanStone, which fills in the stone and gold costs. BN_Enchan_Start checks, in order, the
 * extendable try cap, the current try count, the stones held and the gold before it sends the
 * enchant request. BN_Show_Limit_Add and BN_Limit_Add raise the try cap. The button handlers read
 * the fields that Show sets, so Show must run first.
 */
using SolriRel;
using UnityEngine;

public class UI_Item_Enchan : UI_ActionControl_Popup
{
    /// <summary>
    /// Set only by Show. Other methods cast it to the weapon or armor class according to ItemType.
    /// </summary>
    private NGCItemEquip m_item;
    /// <summary>
    /// Enchant table row for the item's current level: cost, stone ID, stone count and limit
    /// opportunity. Only Show refreshes it, so it goes stale until Show runs again after the level
    /// changes.
    /// </summary>
    private DBEnchant m_dbEnchant;
    /// <summary>
    /// Inventory stack of the required stone, or null when none is held. It is looked up again just
    /// before sending, so the request carries the stack held at that moment.
    /// </summary>
    private NGCItem m_EnchanStone;

    public UISprite m_spIcon;
    public UILabel m_laName;
    public UILabel m_laEnchan;
    public UILabel m_laEnchan_Next;

    /// <summary>
    /// Two-element arrays that are always toggled as a pair: the weapon pair and the armor pair are
    /// opposites.
    /// </summary>
    public GameObject[] m_objWeapon;
    public GameObject[] m_objArmor;

    /// <summary>
    /// Index 0 holds the current stat value and index 1 the next-level value.
    /// </summary>
    public UILabel[] m_laAttack;
    public UILabel[] m_laDefance;
    public UILabel[] m_laHp;

    public GameObject m_objNextOptions;

    public UISprite m_spEnchanLimitGauge;
    public UILabel m_laEnchanLimit;

    public UILabel m_laEnchanStone;
    public UILabel m_laEnchanStoneHaveCnt;

    public UILabel m_laCost;

    public UIButton m_bnLimitUp;
    public UIButton m_bnStart;

    public NGCUIIcon m_scIcon;
    public Transform m_trIconParent;

    public UITexture m_texEnchantStone;

    public GameObject m_objLimitUp;
    public UILabel m_laLimit_Now;
    public UILabel m_laLimit_After;
    public UILabel m_laLimit_Max;
    public UILabel m_laLimitCost;

    public UIEffectGenerator m_UIEffectGenerator;
    
    public NGCItemEquip Item
    {
        get
        {
            return this.m_item;
        }
    }

    public void Show(NGCItemEquip itemEquip)
    {
        // At or above the lobby maximum only an OK dialog appears, and the popup's fields and
        // visibility stay as they were.
        if (itemEquip.Enchant >= NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.MaxhpEnchant_Item, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        }
        else
        {
            // Any item type other than armor or weapon returns silently without opening.
            if (itemEquip.ItemType != DefineNGCGamePlay.ITEM_TYPE.ARMOR && itemEquip.ItemType != DefineNGCGamePlay.ITEM_TYPE.WEAPON)
            {
                return;
            }
            this.m_item = itemEquip;
            // The key follows the item's current enchant level, so a weapon at enchant 3 uses the
            // level-3 row for its cost and stone requirement.
            DBEnchant key = new DBEnchant((int)this.m_item.ItemType, this.m_item.StarGrade, this.m_item.Grade, this.m_item.Enchant);
            this.m_dbEnchant = NGCDataMgr.Instance.DBNEnchantListB.Get(key, new DBEnchantComparer());
            // The limit-up button is enabled only when this row's LimitAddEnchantOpportunity is
            // positive.
            this.m_bnLimitUp.isEnabled = (this.m_dbEnchant.LimitAddEnchantOpportunity > 0);
            // The icon is created once and reused on later Show calls. Only init and SetDepth
            // refresh it.
            if (this.m_scIcon == null)
            {
                this.m_scIcon = LobbyMgr.root.Instantiate_Icon(this.m_trIconParent);
                this.m_scIcon.transform.localPosition = new Vector3(-314f, -8f);
            }
            this.m_scIcon.init(this.m_item, null, false);
            m_scIcon.SetDepth(120);

            if (this.m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
            {
                this.SetArmorUI();
            }
            else if (this.m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
            {
                this.SetWeaponUI();
            }
            // BN_Enchan_Start disables the start button after sending a request, and this is where
            // it is re-enabled.
            this.m_bnStart.isEnabled = true;
            // The tutorial location is pushed only when the popup was inactive, so calling Show
            // again while it is open does not push a duplicate for Close's single PopLocation.
            if (!base.gameObject.activeInHierarchy)
            {
                TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Inven_Equip_Enchant, false);
            }
            base.gameObject.SetActive(true);
            // A new effect is generated on every Show, and Close destroys it.
            m_UIEffectGenerator.Generator(m_UIEffectGenerator.effectPivot.transform);
            if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_INVEN_ENCHANT_WINDOW))
            {
                TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_INVEN_ENCHANT_WINDOW, 0);
            }
        }
    }

    /// <summary>
    /// Assumes an item with ItemType WEAPON really is an NGCItemWeapon; otherwise the cast throws.
    /// </summary>
    private void SetWeaponUI()
    {
        this.m_objWeapon[0].SetActive(true);
        this.m_objWeapon[1].SetActive(true);
        this.m_objArmor[0].SetActive(false);
        this.m_objArmor[1].SetActive(false);
        NGCItemWeapon weapon = (NGCItemWeapon)this.m_item;
        this.m_laEnchan.text = weapon.Enchant.ToString();
        this.m_laEnchan_Next.text = (weapon.Enchant + 1).ToString();
        this.m_laName.text = weapon.Name;
        this.m_laAttack[0].text = ((int)MyMath.Rounding(weapon.PAttack, 0)).ToString();
        // Exact equality with the lobby maximum. When true, the next-level labels are hidden and
        // SetEnchanStone clears the cost labels.
        bool bMaxEnchan = NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax == weapon.Enchant;
        this.m_objNextOptions.SetActive(!bMaxEnchan);
        if (!bMaxEnchan)
        {
            this.m_laAttack[1].text = weapon.GetNextEnchant_PAttack().ToString();
        }
        // For example, 2 tries used out of 5 reads "2/5", and the gauge fill is 0.4.
        this.m_laEnchanLimit.text = string.Format("{0}/{1}", weapon.Enchant_TryCnt, weapon.Enchant_Try_Max);
        // Both operands are cast to float so the ratio is not cut to 0 by integer division.
        this.m_spEnchanLimitGauge.fillAmount = (float)weapon.Enchant_TryCnt / (float)weapon.Enchant_Try_Max;
        this.SetEnchanStone(bMaxEnchan);
    }

    /// <summary>
    /// Mirrors SetWeaponUI for armor, showing defense and HP in place of attack. The next HP value
    /// comes from GetNextEnchant_Con.
    /// </summary>
    private void SetArmorUI()
    {
        this.m_objWeapon[0].SetActive(false);
        this.m_objWeapon[1].SetActive(false);
        this.m_objArmor[0].SetActive(true);
        this.m_objArmor[1].SetActive(true);
        NGCItemArmor armor = (NGCItemArmor)this.m_item;
        this.m_laEnchan.text = armor.Enchant.ToString();
        this.m_laEnchan_Next.text = (armor.Enchant + 1).ToString();
        this.m_laName.text = armor.Name;
        this.m_laDefance[0].text = ((int)MyMath.Rounding(armor.PDefense, 0)).ToString();
        this.m_laHp[0].text = ((int)MyMath.Rounding(armor.HP, 0)).ToString();
        bool bMaxEnchan = NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax == armor.Enchant;
        this.m_objNextOptions.SetActive(!bMaxEnchan);
        if (!bMaxEnchan)
        {
            this.m_laDefance[1].text = armor.GetNextEnchant_PDefence().ToString();
            this.m_laHp[1].text = armor.GetNextEnchant_Con().ToString();
        }
        this.m_laEnchanLimit.text = string.Format("{0}/{1}", armor.Enchant_TryCnt, armor.Enchant_Try_Max);
        this.m_spEnchanLimitGauge.fillAmount = (float)armor.Enchant_TryCnt / (float)armor.Enchant_Try_Max;
        this.SetEnchanStone(bMaxEnchan);
    }

    /// <summary>
    /// Reads m_dbEnchant, so it must run after Show has set the row.
    /// </summary>
    private void SetEnchanStone(bool bMaxEnchan)
    {
        if (bMaxEnchan)
        {
            this.m_laEnchanStone.text = string.Empty;
            this.m_laCost.text = string.Empty;
            this.m_laEnchanStoneHaveCnt.text = string.Empty;
        }
        else
        {
            this.m_EnchanStone = NGCCharacterMgr.Instance.ChaInven.FindItem_ID(this.m_dbEnchant.EnchantItemID);
            int haveCount;
            if (this.m_EnchanStone != null)
            {
                haveCount = this.m_EnchanStone.TakeCount;
                LobbyMgr.root.Texture_Loader_Icon.SetTexture(this.m_EnchanStone.IconSpriteName_S, this.m_texEnchantStone, null);
            }
            else
            {
                haveCount = 0;
                NGCWCFWebItemEtcVo etcVo = new NGCWCFWebItemEtcVo();
                etcVo.ID = this.m_dbEnchant.EnchantItemID;
                NGCItemStuff stuff = NGCItem.CreateStuff(etcVo);
                LobbyMgr.root.Texture_Loader_Icon.SetTexture(stuff.IconSpriteName_S, this.m_texEnchantStone, null);
            }
            int ehchantItemCnt = this.m_dbEnchant.EhchantItemCnt;
            // The string starts with a color tag, gold when affordable and red otherwise, and the
            // formatted amount is appended after it. With 900 gold and a cost of 1000 it shows
            // red.
            this.m_laCost.text = ((NGCCharacterMgr.Instance.Gold >= this.m_dbEnchant.Cost) ? "[FFB700]" : "[FF0000]");
            this.m_laCost.text += DefineNGCGamePlay.ChangeWon(this.m_dbEnchant.Cost);
            // The stone requirement shows white when the held count covers the needed count and
            // red otherwise.
            this.m_laEnchanStone.text = ((haveCount >= ehchantItemCnt) ? "[FFFFFF]" : "[FF0000]");
            this.m_laEnchanStone.text += FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Equipment_EnchantStone_NeedCount, new object[]{ehchantItemCnt});
            this.m_laEnchanStoneHaveCnt.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Inventory_Normal_EnchantStone_HaveCount, new object[]{haveCount});
        }
    }

    /// <summary>
    /// The result popup turns this off while it is on top and back on when it closes below the
    /// maximum level.
    /// </summary>
    public void ShowEffect(bool bShow)
    {
        this.m_UIEffectGenerator.SetActive(bShow);
    }

    /// <summary>
    /// Callback for the insufficient-stones dialog's OK button. It opens the consumable shop.
    /// </summary>
    public void BuyStone()
    {
        LobbyMgr.root.BN_Shop_Consume();
    }

    /// <summary>
    /// Each check shows its own dialog and stops there. The request is sent only when all four
    /// checks pass.
    /// </summary>
    public void BN_Enchan_Start()
    {
        int tryAddMax = 0;
        int tryCnt = 0;
        int tryMax = 0;
        if (this.m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
        {
            tryMax = ((NGCItemArmor)this.m_item).Enchant_Try_Max;
            tryAddMax = ((NGCItemArmor)this.m_item).Enchant_Try_Add_Max;
            tryCnt = ((NGCItemArmor)this.m_item).Enchant_TryCnt;
        }
        else
        {
            tryMax = ((NGCItemWeapon)this.m_item).Enchant_Try_Max;
            tryAddMax = ((NGCItemWeapon)this.m_item).Enchant_Try_Add_Max;
            tryCnt = ((NGCItemWeapon)this.m_item).Enchant_TryCnt;
        }

        // The used tries have reached the extended cap, so nothing more can be added; only an OK
        // dialog appears. For example, an add-max of 10 with 10 tries used.
        if (tryAddMax <= tryCnt)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Enchant_Equip_Limited_Try, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        }
        else
        {
            // Tries are used up but the cap can still grow, so the dialog's OK opens the limit-up
            // panel through BN_Show_Limit_Add.
            if (tryCnt >= tryMax)
            {
                BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Enchant_Equip_Try_Count_Empty, BSModalDlgMgr.TYPE.OK, new BSModalDlgMgr.DelegateFunc(this.BN_Show_Limit_Add), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            }
            else
            {
                this.m_EnchanStone = NGCCharacterMgr.Instance.ChaInven.FindItem_ID(this.m_dbEnchant.EnchantItemID);
                int takeCount;
                if (this.m_EnchanStone != null)
                {
                    takeCount = this.m_EnchanStone.TakeCount;
                }
                else
                {
                    takeCount = 0;
                }
                int ehchantItemCnt = this.m_dbEnchant.EhchantItemCnt;
                // The OK-cancel dialog routes OK to BuyStone.
                if (ehchantItemCnt > takeCount)
                {
                    BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Equipment_EnchantStone_Insufficient, BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc(this.BuyStone), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                }
                else
                {
                    if (this.m_dbEnchant.Cost > NGCCharacterMgr.Instance.Gold)
                    {
                        BSModalDlgMgr.root.ShowDlg_BuyGold();
                    }
                    else
                    {
                        // The request carries the item, the held stone stack, the needed count and
                        // the cost. Disabling start blocks a second send until Show runs again.
                        NGCWCFWebMgr.Instance.Process(new NGCWCFWebEnchant(this.m_item, this.m_EnchanStone, this.m_dbEnchant.EhchantItemCnt, this.m_dbEnchant.Cost), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ENCHAN);
                        this.m_bnStart.isEnabled = false;
                    }
                }
            }
        }
    }
    #region 인첸트 제한 추가

    /// <summary>
    /// Reads the same three counters as BN_Enchan_Start and previews the cap increase in the
    /// limit-up panel.
    /// </summary>
    public void BN_Show_Limit_Add()
    {
        int tryAddMax = 0;
        int tryMax = 0;
        int tryCnt = 0;

        if (this.m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
        {
            tryCnt = ((NGCItemArmor)this.m_item).Enchant_TryCnt;
            tryMax = ((NGCItemArmor)this.m_item).Enchant_Try_Max;
            tryAddMax = ((NGCItemArmor)this.m_item).Enchant_Try_Add_Max;
        }
        else
        {
            tryCnt = ((NGCItemWeapon)this.m_item).Enchant_TryCnt;
            tryMax = ((NGCItemWeapon)this.m_item).Enchant_Try_Max;
            tryAddMax = ((NGCItemWeapon)this.m_item).Enchant_Try_Add_Max;
        }

        // When the current max already equals or exceeds the add-max, only a "full" dialog
        // appears.
        if (tryMax >= tryAddMax)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Equipment_EnchantAble_Full, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        }
        else
        {
            // The preview is the plain sum: a max of 5 with an EnchantOpportunity of 3 shows 5
            // now, 8 after, and the add-max as the ceiling.
            int tryMaxAfter = tryMax + NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantOpportunity;
            this.m_laLimit_Now.text = tryMax.ToString();
            this.m_laLimit_After.text = tryMaxAfter.ToString();
            this.m_laLimit_Max.text = tryAddMax.ToString();
            DefineNGCGamePlay.ShowWealth(this.m_laLimitCost, (float)NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantOpportunity_Cost.NeedCost);
            this.m_objLimitUp.SetActive(true);
        }
    }

    public void BN_Close_Limit_Add()
    {
        this.m_objLimitUp.SetActive(false);
    }

    /// <summary>
    /// CheckEnoughCostAndShowPopup handles the not-enough case and its popup. This method does not
    /// close the limit-up panel.
    /// </summary>
    public void BN_Limit_Add()
    {
        if (!DefineNGCGamePlay.CheckEnoughCostAndShowPopup(NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantOpportunity_Cost))
        {
            return;
        }
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebEnchantTryExp(this.m_item), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ENCHAN_TRY_EXP);
    }
    #endregion

    /// <summary>
    /// Destroys the effect made in Show, hides the popup and pops the tutorial location that Show
    /// pushed.
    /// </summary>
    protected override void Close()
    {
        m_UIEffectGenerator.Destory();
        base.gameObject.SetActive(false);
        TutorialMgr.Instance.PopLocation();
    }
}
