/*
 * Shows the result of an enchant attempt. Show stores the item, the success flag and the stat
 * values from before the attempt. It hides both result frames, plays the effect, and uses Unity's
 * Invoke to schedule SetDataAndUI after the duration the effect returns. SetDataAndUI re-equips a
 * worn item on success and refreshes the inventory and info panels. It then reopens the enchant
 * popup when the item is below the maximum level and fills in either the success or the failure
 * panel. When the player retries or closes before the effect ends, FinishSetDataAndUI runs the
 * pending update at once.
 */
using UnityEngine;

public class UI_Item_EnchanResult : UI_ActionControl_Popup
{
    public GameObject m_objSuccess;
    public GameObject m_objFail;
    public UILabel m_laLimit;
    public UILabel m_laMoney;

    public GameObject[] m_objWeapon;
    public GameObject[] m_objArmor;
    public UILabel[] m_laAttack;
    public UILabel[] m_laDefance;
    public UILabel[] m_laHp;

    public UILabel m_laPrevEnchant;
    public UILabel m_laCurrentEnchant;

    public UITexture m_texEnchantStone;
    public UILabel m_laEnchanStone;
    public UILabel m_laEnchanStoneHaveCnt;

    public GameObject m_objEnchanMax;

    public UIEffectGenerator m_UIEffectGenerator;

    //결과창에 쓸 정보
    private NGCItemEquip m_Item;
    private bool m_bSuccess;
    /// <summary>
    /// Index 0 is read as attack or defense and index 2 as armor HP. Index 1 is not read here.
    /// </summary>
    private int[] m_nPrevOptionValues; //이전 옵션 수치


    public void Show(NGCItemEquip item, bool bSuccess, int[] nPrevOptionValues)
    {
        m_Item = item;
        m_bSuccess = bSuccess;
        m_nPrevOptionValues = nPrevOptionValues;
        // Both frames start hidden so neither result shows before the effect delay passes.
        m_objSuccess.SetActive(false);
        m_objFail.SetActive(false);
        //Image_FX FX - 인챈트 성공/실패 portrait frame이펙트
        //Image_FX FX - 이펙트이후 데이터및 ui값 setting
        float fDelay = PlayEffect();
        // Invoke, IsInvoking and CancelInvoke all find SetDataAndUI by this string, so renaming
        // the method silently breaks the scheduling.
        Invoke("SetDataAndUI", fDelay);
        // The max banner is set straight away from the item's enchant level; it does not wait for
        // the delayed update.
        m_objEnchanMax.SetActive(m_Item.Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax);
        base.gameObject.SetActive(true);
        // Hides the enchant popup's effect while this popup is on top. Close turns it back on when
        // the item is below the maximum.
        LobbyMgr.root.UI_Enchan.ShowEffect(false);
        TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Inven_Equip_Enchant_Result, false);
    }

    public float PlayEffect()
    {
        return m_UIEffectGenerator.Generator();
    }

    /// <summary>
    /// Runs once per Show, either from Invoke or early through FinishSetDataAndUI.
    /// </summary>
    private void SetDataAndUI()
    {
        // A successful enchant on an item outside the inventory goes back through EquipItem for
        // its slot, and the wearing display is updated.
        if (!m_Item.IsWithinInven)
        {
            if (m_bSuccess)
            {
                if (m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
                {
                    NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.ARMOR, m_Item, false, null);
                    LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.ARMOR);
                }
                else
                {
                    if (m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
                    {
                        NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON, m_Item, false, null);
                        LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.WEAPON);
                    }
                }
            }
        }
        // Under the ETC filter the whole inventory is redrawn with Show(-1); otherwise only this
        // item's slot is updated.
        if (NGCCharacterMgr.Instance.ChaInven.SelFilter == NGCChaInventory.Filter.ETC)
        {
            LobbyMgr.root.Inventory.Show(-1);
        }
        else
        {
            LobbyMgr.root.Inventory.UpdateSlot(m_Item);
        }
        if (LobbyMgr.root.UI_Info_Wearing.gameObject.activeInHierarchy)
        {
            LobbyMgr.root.UI_Info_Wearing.Show(m_Item, true);
        }
        // Below the maximum the enchant popup is shown again. That reloads its table row for the
        // new level and re-enables its start button.
        if (m_Item.Enchant < NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
        {
            LobbyMgr.root.UI_Enchan.Show(m_Item);
        }
        if (m_bSuccess)
        {
            m_objWeapon[0].SetActive(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON);
            m_objWeapon[1].SetActive(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON);
            m_objArmor[0].SetActive(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR);
            m_objArmor[1].SetActive(m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR);
            if (m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
            {
                NGCItemArmor armor = (NGCItemArmor)m_Item;
                // Success raised the level by one, so the previous level is the current level
                // minus one: enchant 5 shows "4" and then "5".
                m_laPrevEnchant.text = (armor.Enchant - 1).ToString();
                m_laCurrentEnchant.text = armor.Enchant.ToString();
                m_laDefance[0].text = m_nPrevOptionValues[0].ToString();
                m_laHp[0].text = m_nPrevOptionValues[2].ToString();
                m_laDefance[1].text = ((int)SolriRel.MyMath.Rounding(armor.PDefense, 0)).ToString();
                m_laHp[1].text = ((int)SolriRel.MyMath.Rounding(armor.HP, 0)).ToString();
            }
            else
            {
                NGCItemWeapon weapon = (NGCItemWeapon)m_Item;
                m_laPrevEnchant.text = (weapon.Enchant - 1).ToString();
                m_laCurrentEnchant.text = weapon.Enchant.ToString();
                m_laAttack[0].text = m_nPrevOptionValues[0].ToString();
                m_laAttack[1].text = ((int)SolriRel.MyMath.Rounding(weapon.PAttack, 0)).ToString();
            }
            if (ComLobbySound.root != null)
            {
                ComLobbySound.root.Play_UI_Sound("UI_Enchant_Success_01");
            }
        }
        else
        {
            if (ComLobbySound.root != null)
            {
                ComLobbySound.root.Play_UI_Sound("UI_Enchant_Fail_01");
            }
            // On failure the level is unchanged, so this row gives the cost and stones needed for
            // another try.
            DBEnchant key = new DBEnchant((int)m_Item.ItemType, m_Item.StarGrade, m_Item.Grade, m_Item.Enchant);
            DBEnchant dbEnchant = NGCDataMgr.Instance.DBNEnchantListB.Get(key, new DBEnchantComparer());
            m_laMoney.text = DefineNGCGamePlay.ChangeWon(dbEnchant.Cost);
            if (m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
            {
                NGCItemArmor armor = (NGCItemArmor)m_Item;
                m_laLimit.text = string.Format("{0}/{1}", armor.Enchant_TryCnt, armor.Enchant_Try_Max);
            }
            else
            {
                NGCItemWeapon weapon = (NGCItemWeapon)m_Item;
                m_laLimit.text = string.Format("{0}/{1}", weapon.Enchant_TryCnt, weapon.Enchant_Try_Max);
            }
            NGCItem enchantStone = NGCCharacterMgr.Instance.ChaInven.FindItem_ID(dbEnchant.EnchantItemID);
            int takeCount;
            if (enchantStone != null)
            {
                takeCount = enchantStone.TakeCount;
                LobbyMgr.root.Texture_Loader_Icon.SetTexture(enchantStone.IconSpriteName_S, m_texEnchantStone, null);
            }
            else
            {
                takeCount = 0;
                NGCWCFWebItemEtcVo etcVo = new NGCWCFWebItemEtcVo();
                etcVo.ID = dbEnchant.EnchantItemID;
                NGCItemStuff stuff = NGCItem.CreateStuff(etcVo);
                LobbyMgr.root.Texture_Loader_Icon.SetTexture(stuff.IconSpriteName_S, m_texEnchantStone, null);
            }
            int ehchantItemCnt = dbEnchant.EhchantItemCnt;
            // The stone requirement turns red when fewer stones are held than the row needs.
            m_laEnchanStone.text = ((takeCount >= ehchantItemCnt) ? "[FFFFFF]" : "[FF0000]");
            m_laEnchanStone.text += SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Equipment_EnchantStone_NeedCount, new object[]
            {
                ehchantItemCnt
            });
            m_laEnchanStoneHaveCnt.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Inventory_Normal_EnchantStone_HaveCount, new object[]
            {
                takeCount
            });
        }
        m_objSuccess.SetActive(m_bSuccess);
        m_objFail.SetActive(!m_bSuccess);
        base.gameObject.SetActive(true);
    }

    // Closing before the effect ends: the pending update runs now, so it is not lost and does not reopen the popup later.
    private void FinishSetDataAndUI()
    {
        if (IsInvoking("SetDataAndUI"))
        {
            CancelInvoke("SetDataAndUI");
            SetDataAndUI();
        }
    }

    /// <summary>
    /// The pending update runs first, so the enchant popup's row and start button are refreshed
    /// before BN_Enchan_Start runs its checks.
    /// </summary>
    public void BN_ReTry()
    {
        FinishSetDataAndUI();
        base.gameObject.SetActive(false);
        LobbyMgr.root.UI_Enchan.BN_Enchan_Start();
    }

    protected override void Close()
    {
        FinishSetDataAndUI();
        // At the maximum the enchant popup is closed with BN_Close, since SetDataAndUI did not
        // reopen it. Otherwise its effect is restored.
        if (m_Item.Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
        {
            LobbyMgr.root.UI_Enchan.BN_Close();
        }
        else
        {
            LobbyMgr.root.UI_Enchan.ShowEffect(true);
        }
        m_UIEffectGenerator.Destory();
        base.gameObject.SetActive(false);
        TutorialMgr.Instance.PopLocation();
    }
}
