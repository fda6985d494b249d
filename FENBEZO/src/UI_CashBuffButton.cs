/*
 * Drives one cash buff option button. setData copies an NGCCashBuffData record into the price and
 * percent labels, the checkmark and the active or disabled labels, and sets the identity fields
 * only once until reset clears the init flag. A click flips the local selection and asks the
 * character manager's CashBuff to charge or release the option's gold. Only on success does it
 * show the checkmark and store the choice by ID; a refusal leaves the selection cleared.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class UI_CashBuffButton : MonoBehaviour
{
    public int m_ID;
    public bool m_IsSelected;
    public bool m_IsGlobalSelected;
    public bool m_IsForSale;
    public int m_BuffOptionType;
    public DefineNGCGamePlay.CASH_BUFF_TYPE m_BuffType;
    public UILabel m_Gold;
    public UILabel m_Value;
    public GameObject m_CheckMark;
    public UILabel m_ActiveLabel;
    public UILabel m_DisabledLabel;
    public ToolTipSetting m_ToolTipSetting;
    private NGCCashBuffData m_Data;
    private bool m_Init;

    /// <summary>
    /// The checkmark decides the direction: unchecked with selection() turned on requests the gold,
    /// and checked releases it. Unchecked with selection() false leaves isAccepted false, so nothing is
    /// charged and m_IsSelected ends false.
    /// </summary>
    private void buttonSelection()
    {
        bool isSelected = false;
        bool isAccepted = false;
        isSelected = this.selection();
        if (!this.m_CheckMark.activeSelf)
        {
            if (isSelected)
            {
                isAccepted = NGCCharacterMgr.Instance.CashBuff.selectBuff(this.m_Data.gold, true);
            }
        }
        else
        {
            isAccepted = NGCCharacterMgr.Instance.CashBuff.selectBuff(this.m_Data.gold, false);
        }
        if (!isAccepted)
        {
            this.m_IsSelected = false;
        }
        else
        {
            this.m_CheckMark.SetActive(isSelected);
            NGCCharacterMgr.Instance.CashBuff.setCashBuffData(this.m_ID, isSelected);
        }
    }

    private void hide()
    {
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// NGUI click handler, ignored while the component is disabled or the option is not for sale.
    /// </summary>
    private void OnClick()
    {
        if (base.enabled && this.m_IsForSale)
        {
            this.buttonSelection();
        }
    }

    /// <summary>
    /// Clearing m_Init lets the next setData call take a new ID, sale state and type.
    /// </summary>
    public void reset()
    {
        this.m_ID = -1;
        this.m_IsSelected = false;
        this.m_IsGlobalSelected = false;
        this.m_Init = false;
        this.hide();
    }

    /// <summary>
    /// Toggles only local, for-sale options that are not globally selected; otherwise it returns
    /// false without touching m_IsSelected.
    /// </summary>
    public bool selection()
    {
        if (this.m_IsGlobalSelected)
        {
            return false;
        }
        if (!this.m_IsForSale)
        {
            return false;
        }
        if (this.m_BuffType != DefineNGCGamePlay.CASH_BUFF_TYPE.LOCAL)
        {
            return false;
        }
        this.m_IsSelected = !this.m_IsSelected;
        return this.m_IsSelected;
    }

    /// <summary>
    /// Sets the stored record's price to zero and redraws, so the gold label reads 0.
    /// </summary>
    private void SetTutorial()
    {
        this.m_Data.isTutorial = true;
        this.m_Data.gold = 0;
        this.UpdateUI();
    }

    public void setData(NGCCashBuffData data_)
    {
        this.m_Data = data_;
        this.m_BuffOptionType = this.m_Data.buffOptionType;
        this.setData(data_.id, data_.val, data_.isGlobalSelected, data_.isForSale, data_.buff_type);
        if (this.m_Gold != null)
        {
            this.m_Gold.text = data_.gold.ToString();
        }
        if (this.m_IsSelected || this.m_IsGlobalSelected)
        {
            this.m_CheckMark.SetActive(true);
        }
        else
        {
            this.m_CheckMark.SetActive(false);
        }
        // For GLOBAL buffs, the active label with blank text replaces the disabled label only
        // while the buff is globally selected.
        if (this.m_BuffType == DefineNGCGamePlay.CASH_BUFF_TYPE.GLOBAL)
        {
            if (this.m_IsGlobalSelected)
            {
                this.m_ActiveLabel.gameObject.SetActive(true);
                this.m_DisabledLabel.gameObject.SetActive(false);
                this.m_ActiveLabel.text = string.Empty;
            }
            else
            {
                this.m_ActiveLabel.gameObject.SetActive(false);
                this.m_DisabledLabel.gameObject.SetActive(true);
            }
        }
    }

    public void setData(int id_, int value_, bool isGlobalSelected_, bool isForSale_, DefineNGCGamePlay.CASH_BUFF_TYPE buffType_)
    {
        this.m_IsGlobalSelected = isGlobalSelected_;
        if (this.m_Value != null)
        {
            // Integer division drops the remainder, so a value of 1550 shows as 15%.
            this.m_Value.text = string.Format("{0}%", value_ / 100);
        }
        // Later calls refresh only the labels and the global flag.
        if (!this.m_Init)
        {
            this.m_Init = true;
            this.m_ID = id_;
            this.m_IsSelected = false;
            this.m_IsForSale = isForSale_;
            this.m_BuffType = buffType_;
            this.show();
        }
    }

    private void show()
    {
        base.gameObject.SetActive(true);
    }

    private void UpdateUI()
    {
        this.setData(this.m_Data);
    }

    public void updateActiveLabel()
    {
    }

    public NGCCashBuffData BuffData
    {
        get
        {
            return this.m_Data;
        }
    }
}
