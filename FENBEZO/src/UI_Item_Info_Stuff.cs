/*
 * Lets the player turn some of a gem or fragment into its upgrade item. Show sets up the icons and
 * labels, works out the largest amount that can be converted, and starts the slider at that
 * maximum. Change_Slider turns the slider position into a whole count and its gold cost. BN_Change
 * checks space and gold, then sends that count. m_nMaxCount and m_nChangeCount are shared state
 * that Show must set before the other two methods read them, and SetDontChange zeroes both
 * whenever no conversion is possible.
 */
using UnityEngine;

public class UI_Item_Info_Stuff : UI_ActionControl_Popup 
{
	public Transform	    m_trIconParent;
	public NGCUIIcon	    m_scItemMain;
	NGCItemStuff            m_Item;

    NGCItemStuff            m_ItemUpgrade;
	public NGCUIIcon[]      m_scItem;
	public UILabel		    m_laMainName;
	public UILabel[]	    m_laName;
    public UILabel[]        m_laChangeCount;
	public UILabel	        m_laMinCount;
	public UILabel	        m_laMaxCount;
    public UIButton	        m_bnChange;
    public UISlider         m_sliderChange;
	public UILabel		    m_laChangeCost;
    public GameObject       m_objChange;
    public GameObject       m_objDontChange;

    public UI_TipHelpBtn	m_bnHelp;

    private int             m_nMaxCount;
    private int             m_nChangeCount;
    /// <summary>
    /// Slider fraction matching the last whole count, so it equals m_nChangeCount / m_nMaxCount
    /// after each update.
    /// </summary>
    private float m_fPervSliderValue = 0; 


    /// <summary>
    /// Locks the popup: both counts become zero, and the button and slider turn off, so BN_Change
    /// can only ever see a count of zero.
    /// </summary>
    private void SetDontChange()
    {
        m_objDontChange.SetActive(true);
        m_nChangeCount = 0;
        m_nMaxCount = 0;
        m_laMaxCount.text= 0.ToString();
        m_bnChange.isEnabled = false;
        m_fPervSliderValue = 0f;
        m_sliderChange.value = 0f;
        m_sliderChange.thumb.gameObject.SetActive(false);
        m_sliderChange.enabled = false;
        m_laChangeCost.text = 0.ToString();
    }

	public void Show(NGCItemStuff item) 
	{
		// Icons are created once and reused on later Show calls; only empty slots are filled.
		if (m_scItemMain == null)
		{
			m_scItemMain = LobbyMgr.root.Instantiate_Icon(m_trIconParent);
			m_scItemMain.transform.localPosition = new Vector3(-364,147);
			m_scItemMain.SetDepth(50);
		}
		if (m_scItem[0] == null)
		{
			m_scItem[0] = LobbyMgr.root.Instantiate_Icon(m_trIconParent);
			m_scItem[0].transform.localPosition = new Vector3(-234,-21);
			m_scItem[0].transform.localScale = Vector3.one * 0.8f;
			m_scItem[0].SetDepth(50);
		}

        if (m_scItem[1] == null)
        {
            m_scItem[1] = LobbyMgr.root.Instantiate_Icon(m_trIconParent);
            m_scItem[1].transform.localPosition = new Vector3(-18, -21);
            m_scItem[1].transform.localScale = Vector3.one * 0.8f;
            m_scItem[1].SetDepth(50);
        }


        // The slider stays off until Change_Slider finds a positive maximum.
        m_sliderChange.enabled = false;

        m_Item = item;

        if (item == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        if(item.ItemType != DefineNGCGamePlay.ITEM_TYPE.GEM && item.ItemType != DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE)
        {
            this.gameObject.SetActive(false);
            return;
        }
        else if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM)
        {    
            // 젬
            m_bnHelp.m_nID = 12;
        }
        else
        {
            // 파편
            m_bnHelp.m_nID = 13;
        }


        m_scItemMain.init(item);
		
		// An UpgradeItem_ID of 0 means there is no target item, so the popup is locked and the
		// method returns.
		if(item.UpgradeItem_ID == 0)
		{
            m_scItem[0].init(item);
            m_laChangeCount[0].text = string.Empty;
            m_laName[0].text = item.Name;
            m_laMainName.text = item.Name;
            m_scItem[1].gameObject.SetActive(false);
            m_laChangeCount[1].text = string.Empty;
            m_laName[1].text = string.Empty;
            SetDontChange();
			this.gameObject.SetActive(true);
			return;
		}

		m_scItem[0].init(item);
		m_laChangeCount[0].text = "x" + item.UpgradeItem_NeedCnt.ToString();
		m_laName[0].text = item.Name;
		m_laMainName.text = item.Name;

		DBMaterial dbUpItem = NGCDataMgr.Instance.DBNMaterialDic.Get(item.UpgradeItem_ID);
		m_ItemUpgrade = (NGCItemStuff)NGCCharacterMgr.Instance.ChaInven.FindItem_ID(item.UpgradeItem_ID);

        if (dbUpItem == null)
        {
            m_scItem[1].gameObject.SetActive(false);
            m_laChangeCount[1].text = string.Empty;
            m_laName[1].text = string.Empty;
            
            SetDontChange();
            this.gameObject.SetActive(true);
            return;
        }
        else
        {
            m_scItem[1].gameObject.SetActive(true);

            // When the player holds none of the upgrade item, an Amount 0 item is built from its
            // ID so its name and icon can be shown.
            if (m_ItemUpgrade == null)
            {
                NGCWCFWebItemEtcVo NotItemVo = new NGCWCFWebItemEtcVo(); 
                NotItemVo.ID = item.UpgradeItem_ID;
                NotItemVo.Amount = 0;

                NGCItemStuff UpItem = NGCItem.CreateStuff(NotItemVo);

                m_laName[1].text = UpItem.Name;
                m_scItem[1].init(UpItem);
            }
            else
            {
                m_scItem[1].init(m_ItemUpgrade);
                m_laName[1].text = m_ItemUpgrade.Name;
            }

            m_laChangeCount[1].text = "x1";
            
        }


		m_nChangeCount = 0;
		m_laMinCount.text = "0";
		// Whole conversions the held stock allows, for example TakeCount 25 and NeedCnt 10 gives
		// 2.5, floored to 2.
		int maxcnt = Mathf.FloorToInt(item.TakeCount / (float)item.UpgradeItem_NeedCnt);

        // Caps by the target's holding limit: holding 98 of 99 with maxcnt 2 gives 1. If the count
        // is already above the limit the result is negative, which is caught below. No cap applies
        // when none of the target is held.
        if (m_ItemUpgrade != null && m_ItemUpgrade.TakeCount + maxcnt > m_ItemUpgrade.MaxTakeCount)
        {
            m_nMaxCount = m_ItemUpgrade.MaxTakeCount - m_ItemUpgrade.TakeCount;
        }
        else
        {
            m_nMaxCount = maxcnt;
        }
        
		m_nChangeCount = m_nMaxCount;


        m_objDontChange.SetActive(false);
        
        this.gameObject.SetActive(true);
		
		// Not enough for even one conversion, or a negative maximum, locks the popup.
		if(item.TakeCount < item.UpgradeItem_NeedCnt || m_nChangeCount < 0 || m_nMaxCount < 0)
        {    
            SetDontChange();
			return;
        }

        m_bnChange.isEnabled = true;
		// The count equals the maximum here, so the slider starts fully to the right.
		m_fPervSliderValue = (m_nChangeCount == 0) ? 0 : (float)m_nChangeCount/(float)m_nMaxCount;
		m_sliderChange.value = m_fPervSliderValue;
		m_sliderChange.ForceMoveThumByValue(m_sliderChange.value);
		Change_Slider();
    }

    public void Change_Slider()
	{
        // Also keeps the division below from dividing by zero.
        if (m_nMaxCount <= 0)
        {
            SetDontChange();
            return;
        }


        m_sliderChange.thumb.gameObject.SetActive(true);
        m_sliderChange.enabled = true;

		// Snaps the slider to a whole count, for example value 0.4 with max 3 gives 1.2, rounded
		// to 1, and the fraction becomes 0.333.
		float fcount = m_sliderChange.value*m_nMaxCount;
		m_nChangeCount = Mathf.FloorToInt(Mathf.Round(fcount));
		m_fPervSliderValue = (float)m_nChangeCount/(float)m_nMaxCount;		
		m_laMaxCount.text = m_nChangeCount.ToString();
        m_bnChange.isEnabled = (m_nChangeCount == 0) ? false : true;
		// The total is the per-unit cost times the count, formatted by ChangeWon.
		m_laChangeCost.text = DefineNGCGamePlay.ChangeWon(m_nChangeCount * m_Item.UpgradeItem_Cost);
	}

	protected override void Close()
	{
		this.gameObject.SetActive(false);
	}

	public void BN_Change() 
	{
        // A full inventory only blocks the action when the target item would need a new slot,
        // meaning none is held yet.
        if (NGCCharacterMgr.Instance.ChaInven.EmptySlotCount < 1 &&
            m_ItemUpgrade == null)
        {
            BSModalDlgMgr.root.ShowDlg_InvenExp();
            return;
        }

        // The helper checks the total gold for the chosen count and shows its own popup if there
        // is not enough.
        if (false == DefineNGCGamePlay.CheckEnoughCostAndShowPopup(new Cost() { NeedCost = m_nChangeCount * m_Item.UpgradeItem_Cost, CostType = DefineNGCGamePlay.CostType.GOLD }))
        {
            return;
        }

		// Sends the source item and the chosen count under the ITEM_UPGRADE protocol.
		NGCWCFWebMgr.Instance.Process(
			new NGCWCFWebItemUpgrade(m_Item , m_nChangeCount) ,
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_UPGRADE
		);
	}

    public void BN_Sell()
    {
        // Selling is handed off to the lobby inventory's own sell action.
        LobbyMgr.root.Inventory.BN_Sell();
    }
}
